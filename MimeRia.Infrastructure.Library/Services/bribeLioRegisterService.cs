using System;
using System.Collections.Generic;
using MimeRia.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using MimeRia.Infrastructure.Interface.Services;
namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Registers services listed in configuration into the work-item containers.
    /// </summary>
    public class bribeLioRegisterService:IiLevelRegisterService
    {
        #region class members.

        private bribeLioWorkItem bribelioWorkItem;

        private IiLevelConfigService configService;

        #endregion

        #region Constructor
        public bribeLioRegisterService([ServiceDependency] bribeLioWorkItem bribelioWorkItem, 
            [ServiceDependency] IiLevelConfigService configService)
        {
            this.bribelioWorkItem = bribelioWorkItem;
            this.configService = configService;           
        }
        #endregion

        #region IiLevelRegisterService Members

        public bool UnRegisterService(string interfaceType)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool RegisterAllServices(string moduleName)
        {

            bribeLioServices services = (bribeLioServices)configService.GetConfig<bribeLioServices>();
            // Only entries whose ModuleName equals the argument exactly, with case, are
            // registered.
            foreach (MimeRia.Infrastructure.Interface.Service service in services.ServiceCollection)
            {
                if (moduleName == service.ModuleName)
                {
                    // The loading screen shows each module's name once for every service it
                    // registers.
                    bribelioWorkItem.UpdateStatusOnLoadingScreen(moduleName + " Services" );
                    RegisterService(service.InstanceClass,service.InterfaceType,service.WorkItemId,service);
                }
            }

            return true;
        }

        public bool RegisterAllServices()
        {
            throw new Exception("The method or operation is not implemented.");

        }

        public bool RegisterService(string serviceType, string interfaceType)
        {
            return RegisterService(serviceType, interfaceType, null,null);
        }

        public bool RegisterService(string serviceType, string interfaceType, string workItemId)
        {
            return RegisterService(serviceType, interfaceType, workItemId, null);
        }

        internal bool RegisterService(string serviceType, string interfaceType, string workItemId, MimeRia.Infrastructure.Interface.Service service)
        {
            WorkItem workItem = null;
            Type sType=null;
            Type iType = null;            

            if (service != null)
            {
                // Service and interface types load from assemblies under the startup folder. The
                // paths come from the configuration entry; LoadFrom gives the assembly already
                // loaded from that path, so the types are the ones the callers use.
                sType = System.Reflection.Assembly.LoadFrom(System.Windows.Forms.Application.StartupPath + "\\" +  service.ClassPhysicalPath).GetType(serviceType);
                iType = System.Reflection.Assembly.LoadFrom(System.Windows.Forms.Application.StartupPath + "\\" + service.InterfacePhysicalPath).GetType(interfaceType);
            }
            else if (serviceType != null && interfaceType != null)
            {
                // Without a configuration entry, the names must be resolvable by Type.GetType,
                // such as assembly-qualified names.
                sType = Type.GetType(serviceType);
                iType = Type.GetType(interfaceType);
            }

            if (sType == null || iType == null)
            {
                // Missing names or types that cannot be resolved give the same exception.
                throw new ApplicationException("ServiceException");
            }

            // Get the WorkItem who's scope we will register the service
            if (string.IsNullOrEmpty(workItemId))
            {
                // A null or empty workItemId registers into the root work item.
                workItem = bribelioWorkItem.RootWorkItem;
            }
            else
            {
                // An ID of no created work item gives the same exception as an unknown type.
                workItem = bribelioWorkItem.WorkItems.Get(workItemId);
                if (workItem == null)
                {
                    throw new ApplicationException("ServiceException");
                }
            }
            // Check if a service of Type t already exists in the workItem
            // An exception will be thrown if we try to Add a service of Type t to a WorkItem which already has such a service
            if (workItem.Services.Get(iType) != null)
            {
                workItem.Services.Remove(iType);
            }

            // Add the appropriate service to the workItem
            workItem.Services.AddOnDemand(sType, iType);
            return true;
        }

        #endregion
    }
}
