/*
 * Reads the permission list as a DataTable, either from the local tb_permission table or from the
 * UserApi PermissionsSet web call, so callers get a table either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meltetix.Business
{
    public  class PermissionBll
    {
        Meltetix.Data.IDatabase db = new Meltetix.Data.Database("DbFileName2");
        public System.Data.DataTable GetPermissions(bool offline = true)
        {
            // Offline rows come back ordered by id.
            if (offline)
            {
                return db.ExecuteDataTable("select * from tb_permission order by id");
            }
            else
            {
                MeltetixModel.AjaxRspJson _ajaxRspJson = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "PermissionsSet",
                    PostData = new Dictionary<string, string>()
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                // Null response data or JSON that does not fit tb_permission falls into the catch
                // and yields a table built from an empty list instead of an exception.
                try
                {
                    return PidWebApiAccess.BaseInterfaceApi.ToDataTable(Newtonsoft.Json.JsonConvert.DeserializeObject<List<MeltetixModel.tb_permission>>(_ajaxRspJson.RspData.ToString()));
                }
                catch(Exception ex)
                { return PidWebApiAccess.BaseInterfaceApi.ToDataTable(new List<MeltetixModel.tb_permission>()); }
             
            }
      
        }

    }
}
