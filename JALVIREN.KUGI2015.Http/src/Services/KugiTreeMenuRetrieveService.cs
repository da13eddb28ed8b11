/*
 * Returns the navigation tree by fetching every menu node from ReferenceService with no filter,
 * copying each top-level node into a KugiTreeMenuModel and wrapping the list in a response. Any
 * non-null request gets State zero, while a null request or a caught exception gets State minus
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ServiceStack.ServiceInterface;

using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class KugiTreeMenuRetrieveService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// Returns the whole navigation tree in one call with no paging.
        /// </summary>
        public object Any(KugiTreeMenuRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    // No field of the request is read, so every non-null request receives the same
                    // tree.
                    var kugiTreeMenus = referenceService.KugiTreeMenuRetrieve();

                    // A null or empty tree gives State zero with an empty list rather than an
                    // error.
                    if (kugiTreeMenus != null && kugiTreeMenus.Count > 0)
                    {
                        // Only the top-level nodes are rebuilt here, and nested children are
                        // passed along without remapping. A null children value becomes an empty
                        // list, so clients always get a list to walk. The id, text, attributes and
                        // state values are copied as they come, nulls included.
                        var arrayOfKugiTreeMenuModel = new ArrayOfKugiTreeMenuModel(kugiTreeMenus.Select(
                            x => new KugiTreeMenuModel
                            {
                                id = x.id,

                                text = x.text,

                                attributes = x.attributes,

                                state = x.state,

                                children = x.children == null ? new List<KugiTreeMenuModel>() : x.children
                            }));

                        return new KugiTreeMenuRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            KugiTreeMenus = arrayOfKugiTreeMenuModel
                        };
                    }

                    return new KugiTreeMenuRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        KugiTreeMenus = new ArrayOfKugiTreeMenuModel()
                    };
                }

                return new KugiTreeMenuRetrieveResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                // Any exception from creating the service or loading the tree ends here, and its
                // message is sent back as the response text.
                return new KugiTreeMenuRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
