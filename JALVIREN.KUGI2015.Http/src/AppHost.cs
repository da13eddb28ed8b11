using ServiceStack.WebHost.Endpoints;

namespace JALVIREN.KUGI2015.Http
{
    /// <summary>
    /// Hosts every service of this assembly.
    /// </summary>
    public class AppHost : AppHostHttpListenerBase
    {
        public AppHost() : base("JALVIREN KUGI2015", typeof(AppHost).Assembly) { }
    }
}
