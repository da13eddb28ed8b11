// Stand-in for the ServiceStack web framework (not served): the base class of the services.
namespace ServiceStack.ServiceInterface
{
    public abstract class Service
    {
    }
}
