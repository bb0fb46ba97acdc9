/*
 * Declares the settings service that MappingUtilBase holds: the user's settings as ConfigValues
 * lists, plus the product settings. Apart from GetUnitSize, which has the signature of
 * GetProductUnitSize, the product members carry the names and signatures of
 * ConfigPersistenceManager's methods. Save methods report failure through UpdateResult.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.PersistenceManager.ConfigManager;

namespace MimeRia.Infrastructure.Interface.Services
{
    /// <summary>The user's settings and the product settings.</summary>
    public interface ICutConfigService
    {
        /// <summary>
        /// Both lists can be read and set, so a caller can replace a whole set of settings at once.
        /// </summary>
        ConfigValues CurrentConfigValues { get; set; }
        ConfigValues OldConfigValues { get; set; }

        void Load();
        BindingList<CutConfigValue> GetAllConfigs();
        CutConfigValue GetConfigValue(string key);
        void ValidateConfig();
        UpdateResult SaveAllConfigs();
        UpdateResult SaveDefaultConfigs(ArrayList appendedkeysList);
        string NewPath();
        DataSet GetProductSeriesValue();
        int GetUnitSize(string productID);
        UpdateResult SaveProductSeriesValue(DataSet ds);
        string GetProductDimension(string productID);
        string GetDefaultProductDimension(string productID);
        UpdateResult SaveProductDimension(string productID, string newDimension);
        bool GetProductDefaultBlockingPanelOption(int productGroupingID);
        bool GetProductBlockingPanelOption(int productGroupingID);
        ArrayList GetConfigChanges();
        UpdateResult SaveProductDefaultBlockingPanelOption(int productGroupingID, bool newDefaultBlockingPanelOption);
        DataSet GetProductUnitSizeANDBlockingPanels();
        DataSet GetConfigValidation();
        string GetProductGroupingIDForProduct(string productID);
        void RestoreConfigValues();
        void SetImportedConfigValues(ConfigValues importedConfigValues);
    }
}
