/*
 * Holds application settings, which the constructor deserializes from bribeLioConfigSettings.xml,
 * and exposes them either whole or one section at a time. A section is fetched by reflection: it
 * is the public property of the settings object whose name equals the requested type name.
 */
using System;
using MimeRia.Infrastructure.Interface.Services;



using System.Xml.Serialization;

using MimeRia.Infrastructure.bribeLioSharedServices.Helper;

using MimeRia.Infrastructure.Interface;
using System.Reflection;

namespace MimeRia.Infrastructure.Library.Services
{
    public class bribeLioConfigService : IiLevelConfigService
    {
        private bribeLioConfigSettings configSettings;

        public bribeLioConfigService()
        {
            // Settings come from bribeLioConfigSettings.xml as soon as the service is constructed.
            LoadConfig();
        }

        public bribeLioConfigSettings GetConfig()
        {
            return configSettings;
        }

        public string GetValue(string key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LoadConfig()
        {
            this.configSettings = bribeLioSerializeHelper.Deserialize<bribeLioConfigSettings>(SerializeMode.XML, this.configSettings, "bribeLioConfigSettings.xml");
        }

        public object GetConfig<T>()
        {
            // The simple type name is used, so GetConfig<Foo>() reads a property named Foo
            // whatever its namespace.
            return GetConfig(typeof(T).Name);
        }

        public object GetConfig(string typeName)
        {
            object configObj=null;
            // Returns null when loading produced no settings; otherwise typeName must name an
            // existing public property.
            if (this.configSettings != null)
            {
                PropertyInfo property = this.configSettings.GetType().GetProperty(typeName);
                configObj = property.GetValue(this.configSettings, null);
            }
            return configObj;
        }

        
    }
}
