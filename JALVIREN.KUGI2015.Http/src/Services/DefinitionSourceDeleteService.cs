using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class DefinitionSourceDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(DefinitionSourceDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService refservice = new ReferenceService();
                    string val = refservice.DefinitionSourceDelete(request.Id);
                    if (val == string.Empty)
                    {
                        return new DefinitionSourceDeleteResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new DefinitionSourceDeleteResponse
                        {
                            State = 0,
                            Message = val
                        };
                    }
                }
                else
                {
                    return new DefinitionSourceDeleteResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception e)
            {
                return new DefinitionSourceDeleteResponse { State = -1, Message = e.Message };
            }
        }
    }
}
