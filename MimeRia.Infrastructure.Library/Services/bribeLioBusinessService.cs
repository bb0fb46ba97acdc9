/*
 * Gives derived business services Load, CommitAll, Delete and Save operations. Each one calls the
 * method of the same name on any entity object through bribeLioReflectionHelper.InvokeMethod, so
 * entities need no shared base type. Each wrapper returns true after the call.
 */
using MimeRia.Infrastructure.Interface.Services;



using MimeRia.Infrastructure.Interface;




using MimeRia.Infrastructure.bribeLioSharedServices.Helper;



namespace MimeRia.Infrastructure.Library.Services

{
    public class bribeLioBusinessService

    {

        public bribeLioBusinessService()
        { 
        }

        protected bool Load(object entity)
        {
            bribeLioReflectionHelper.InvokeMethod(entity, "Load");
            return true;
        }

        protected bool CommitAll(object entity)
        {
            bribeLioReflectionHelper.InvokeMethod(entity, "CommitAll");
            return true;
        }

        protected bool Delete(object entity)
        {
            bribeLioReflectionHelper.InvokeMethod(entity, "Delete");
            return true;
        }

        protected bool Save(object entity)
        {
            bribeLioReflectionHelper.InvokeMethod(entity, "Save");
            return true;
        }


    }

}
