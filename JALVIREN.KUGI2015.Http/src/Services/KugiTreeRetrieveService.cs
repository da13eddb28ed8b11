/*
 * Returns the whole tree list from ReferenceService without reading any filter from the request,
 * which only has to be non-null. Each entry is copied into a KugiTreeModel and given four download
 * links built from its Nama. A null or empty list yields State 0 with an empty collection, while a
 * null request or any exception yields State -1.
 */
using System;
using System.Linq;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    /// <summary>
    /// Kugi tree retrieve service
    /// </summary>
    public class KugiTreeRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(KugiTreeRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    var kugiService = new ReferenceService();

                    var kugiTrees = kugiService.KugiTreeRetrieve();
                    if ((kugiTrees != null) && (kugiTrees.Count > 0))
                    {
                        // For example, a Nama of "Batas Wilayah" becomes "Batas_Wilayah", giving
                        // "kugi/download?nama_file=Batas_Wilayah.xml" and its .sql, .csv and .pdf
                        // siblings; only spaces are replaced. The List constructor enumerates the
                        // projection at once, so a null Nama throws here inside the try and ends
                        // as State -1.
                        var result = new ArrayOfKugiTreeModel(kugiTrees.Select(x => new KugiTreeModel
                        {
                            Kode = x.Kode,
                            Nama = x.Nama,
                            KodeParent = x.KodeParent,
                            LinkUrl = x.LinkUrl,
                            LinkXml = "kugi/download?nama_file=" + x.Nama.Replace(" ", "_") + ".xml",
                            LinkSql = "kugi/download?nama_file=" + x.Nama.Replace(" ", "_") + ".sql",
                            LinkCsv = "kugi/download?nama_file=" + x.Nama.Replace(" ", "_") + ".csv",
                            LinkPdf = "kugi/download?nama_file=" + x.Nama.Replace(" ", "_") + ".pdf",
                            Id = x.Id
                        }));

                        return new KugiTreeRetrieveResponse
                        {
                            State = 0,
                            Message = string.Empty,
                            KugiTrees = result
                        };
                    }

                    return new KugiTreeRetrieveResponse
                    {
                        State = 0,
                        Message = string.Empty,
                        KugiTrees = new ArrayOfKugiTreeModel()
                    };
                }

                // Only a null request reaches this reply, and it leaves KugiTrees unset.
                return new KugiTreeRetrieveResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };

            }
            catch (Exception ex)
            {
                return new KugiTreeRetrieveResponse
                {
                    State = -1,
                    Message = (ex).Message
                };
            }
        }
    }
}
