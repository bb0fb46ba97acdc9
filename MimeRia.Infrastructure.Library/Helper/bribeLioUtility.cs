using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Configuration;
using MimeRia.Infrastructure.bribeLioSharedServices.Helper;
using Infragistics.Win.UltraWinGrid;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using MimeRia.Infrastructure.bribeLioSharedServices;
using MimeRia.Infrastructure.Library.Properties;
using Group = MimeRia.Infrastructure.Interface.Group;
using Message = MimeRia.Infrastructure.Interface.Message;

namespace MimeRia.Infrastructure.Library.Helper
{
    /// <summary>
    /// This class contains method that are used throughout the application to perform some operation. 
    /// </summary>
    public static class bribeLioUtility
    {
        /// <summary>
        /// Holds the work item set by SetLevelWorkItem; GetiLevelWorkItem returns null until that
        /// call has run.
        /// </summary>
        private static bribeLioWorkItem bribelioWI = null;
        /// <summary>
        /// Every config lookup here (messages, groups, app settings) dereferences this field, so
        /// SetLevelWorkItem or SetConfigService must run before any of them.
        /// </summary>
        public static IiLevelConfigService configService = null;

        private static FileStream myTraceLog;
        private static TextWriterTraceListener myListener;
        private static TextWriter writer = null;
        private static object syncObj = new object();
        /// <summary>
        /// StartLog overwrites this and EndLog subtracts it, so the reported span runs from the
        /// most recent StartLog call.
        /// </summary>
        private static DateTime startTime = DateTime.Now;

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);
        /// <summary>
        /// used to set the global level work item
        /// </summary>
        /// <param name="bribelioWorkItem">bribeLioWorkItem object</param>
        public static void SetLevelWorkItem(bribeLioWorkItem bribelioWorkItem)
        {
            // The config service is taken from the work item at the same moment, so both stay in
            // step until SetConfigService replaces the service alone.
            bribelioWI = bribelioWorkItem;
            configService = bribelioWI.ConfigService;
        }

        /// <summary>
        /// Creates the data table based on the columns
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static DataTable CreateDataTable(params string[] columns)
        {
            // Every column is added with the default string type, so rows hold text whatever the
            // column name suggests.
            DataTable dataTable = new DataTable();
            foreach (string column in columns)
            {
                dataTable.Columns.Add(column);
            }

            return dataTable;
        }

        /// <summary>
        /// Checks if the collection is empty or null
        /// </summary>
        /// <param name="list">IList object</param>
        /// <returns></returns>
        public static bool IsCollectionNullOrEmpty(IList list)
        {
            if (list == null)
                return true;
            return (list.Count == 0);
        }
        /// <summary>
        /// To find out the current application installation directory
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationDirectory()
        {
            // This is the folder of this library's assembly, which need not be the startup folder
            // of the executable.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Sets the Config Service.
        /// </summary>
        /// <param name="cfgService">IiLevelConfigService</param>
        public static void SetConfigService(IiLevelConfigService cfgService)
        {
            configService = cfgService;
        }
        /// <summary>
        /// Validate the give value against the regular expression.
        /// </summary>
        /// <param name="regEx">regular expression</param>
        /// <param name="value">value that has to be validated with the regular expression</param>
        /// <returns></returns>
        public static bool ValidateRegEx(string regEx, string value)
        {
            // The pattern is compiled on every call; IsMatch is unanchored, so "\d" matches "a1b"
            // unless the pattern adds ^ and $.
            Regex r = new Regex(regEx);
            return r.IsMatch(value);
        }
        /// <summary>
        /// Trims all the blank spaces in the specified value.
        /// </summary>
        /// <param name="value">String to Trim All blank spaces</param>
        /// <returns></returns>
        public static string TrimAll(string value)
        {
            // Only the space character is dropped; tabs and line breaks stay. A null value throws
            // on the next line.
            string output = string.Empty;
            char[] cValues = value.ToCharArray();
            for (int i = 0; i <= value.ToCharArray().Length - 1; i++)
            {
                if (cValues[i] != ' ')
                {
                    output += cValues[i].ToString();
                }
            }
            return output;
        }

        #region Collection Helper Methods
        /// <summary>
        ///  Finds an object for a given key from a collection
        /// </summary>
        /// <typeparam name="T">generic type parameter</typeparam>
        /// <param name="propertyName">PropertyName of the object that needs to be searched</param>
        /// <param name="propertyValue">Value of the the given Property Name.</param>
        /// <param name="collection">collection used to store all objects</param>
        /// <returns></returns>
        public static T FindObject<T>(string propertyName, object propertyValue, ICollection collection)
        {
            // Each item is cast to T, so an item of another type throws. A null property value
            // throws on Equals instead of counting as a miss.
            foreach (T currObj in collection)
            {
                if (bribeLioReflectionHelper.GetPropertyValue(currObj, propertyName).Equals(propertyValue))
                    return currObj;
            }
            // When nothing matches the caller gets default(T), which is null for reference types.
            return default(T);
        }

        /// <summary>
        /// Writes to the shared writer under syncObj; the first call opens TraceLog.txt beside the
        /// program, and each call flushes the listener.
        /// </summary>
        public static void StartLog(string strMessage)
        {
            lock (syncObj)
            {
                OpenLog();
                writer.WriteLine("--------------- Start of method " + strMessage + "-------------------------");
                startTime = DateTime.Now;
                writer.WriteLine(strMessage + "Start Time:" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());                
                myListener.Flush();
            }
        }
        public static void EndLog()
        {      
            lock (syncObj)
            {
                OpenLog();
                writer.WriteLine("End Time:" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                writer.WriteLine("Time Diff:" + DateTime.Now.Subtract(startTime));
                writer.WriteLine("Time Diff in MilliSeconds:" + ((long)DateTime.Now.Subtract(startTime).TotalMilliseconds).ToString());
                writer.WriteLine("---------------End-------------------------");
                myListener.Flush();
            }
        }

        private static void OpenLog()
        {
            if (writer == null)
            {
                myTraceLog = new FileStream(Application.StartupPath + "\\TraceLog.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                myListener = new TextWriterTraceListener(myTraceLog);
                writer = myListener.Writer;
            }
        }
        #endregion

        #region Object Property Helper Methods
        /// <summary>
        /// Checks for equality of objects. All the properties of the object must be of value type. 
        /// </summary>
        /// <param name="obj1">First IiLevelBusinessEntity object</param>
        /// <param name="obj2">Second IiLevelBusinessEntity object</param>
        /// <returns>bool indicating if the objects are equals or not</returns>
        public static bool IsEqual(object obj1, object obj2)
        {
            // A null obj1 compares as equal to anything, including a non-null obj2.
            if (obj1 != null)
            {
                PropertyInfo[] pInfoCollection = obj1.GetType().GetProperties();

                foreach (PropertyInfo pInfo in pInfoCollection)
                {
                    // Properties that carry the IgnoreEqual attribute are skipped; a null on either
                    // side equals only a null on the other.
                    if (!bribeLioReflectionHelper.IsAttributeAvailable(pInfo, "IgnoreEqual"))
                    {
                        if (!object.Equals(bribeLioReflectionHelper.GetPropertyValue(obj1, pInfo.Name), bribeLioReflectionHelper.GetPropertyValue(obj2, pInfo.Name)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region Connection String Helper
        /// <summary>
        /// Reset the connectionstring in the appsettings, which can be used later
        /// </summary>
        /// <param name="connectionString">Database connection String</param>
        public static void ResetConnectionString(string connectionString)
        {
            // The loaded AppSettings collection is read-only: the "dsn" entry is stored in the
            // program's configuration file and the section reloaded, so later reads of AppSettings
            // see the new value.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("dsn");
            config.AppSettings.Settings.Add("dsn", connectionString);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            // Mono's RefreshSection does nothing and its configuration system keeps the file as it
            // first read it: that copy is dropped, so the next read loads the saved file.
            FieldInfo systemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object configSystem = systemField == null ? null : systemField.GetValue(null);
            FieldInfo cachedField = configSystem == null ? null : configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            if (cachedField != null)
            {
                cachedField.SetValue(configSystem, null);
            }
        }


        /// <summary>
        /// Configure the connectionstring with thw given machine name
        /// </summary>
        /// <param name="machineName">machine name to be configured in the connection string</param>
        public static void ConfigureConnectionString(string machineName)
        {
            string connectionString = ConfigurationManager.AppSettings["dsn"];
            if (!string.IsNullOrEmpty(connectionString) && !string.IsNullOrEmpty(machineName))
            {
                // Replaces the literal "[ServerName]" token, e.g. "Data Source=[ServerName];..."
                // with "SRV1" gives "Data Source=SRV1;...". Nothing changes if the setting or the
                // machine name is empty.
                connectionString = connectionString.Replace("[ServerName]", machineName);

                ResetConnectionString(connectionString);
            }

        }
        #endregion

        /// <summary>
        /// To Get the work item context complete with services , work items
        /// </summary>
        /// <returns>Returns the current work item context.</returns>
        public static bribeLioWorkItem GetiLevelWorkItem()
        {
            return bribelioWI;
        }

        /// <summary>
        /// copies the files from the temp directory to the directory where the assembly is located.
        /// </summary>
        /// <param name="assembly">Assembly to Copy the file</param>
        /// <param name="filenames">File names that has to be copied from temp folder, Temp folder is the executable directory of the Application</param>
        public static void CopyFilesToAssemblyDir(Assembly assembly, params string[] filenames)
        {
            string tempDir = System.Windows.Forms.Application.StartupPath;
            string assemblyDir = Path.GetDirectoryName(assembly.Location);
            foreach (string filename in filenames)
            {
                // Files missing from the startup folder are skipped. A file already in the
                // assembly's folder is overwritten.
                if (File.Exists(tempDir + "\\" + filename))
                {
                    File.Copy(tempDir + "\\" + filename, assemblyDir + "\\" + filename, true);
                }
            }
        }

        #region Enum Helpers
        /// <summary>
        /// Gets the specified enum as an arraylist
        /// </summary>
        /// <param name="enumType">The System type of enum that has to be retrieved</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetEnumAsCollection(Type enumType)
        {
            ArrayList enumNamesArray = new ArrayList(Enum.GetNames(enumType).Length);
            enumNamesArray.AddRange(Enum.GetNames(enumType));
            return enumNamesArray;
        }

        /// <summary>
        /// Gets the specified enum description as an arraylist
        /// </summary>
        /// <param name="enumType">The System type of enum that has to be retrieved</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetEnumDescAsCollection(Type enumType)
        {
            ArrayList enumDescArray = new ArrayList();

            foreach (FieldInfo fieldInfo in enumType.GetFields())
            {

                // Only fields that carry a DescriptionAttribute add an entry, so the list can be
                // shorter than the enum and is not index-aligned with GetEnumAsCollection.
                DescriptionAttribute[] descriptionArray = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                DescriptionAttribute description = descriptionArray.Length > 0 ? descriptionArray[0] : null;

                if (description != null)
                {
                    enumDescArray.Add(description.Value);
                }
            }

            return enumDescArray;

        }

        /// <summary>
        /// Gets enum description
        /// </summary>
        /// <param name="value">enum field name to get Description</param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum value)
        {
            // value.ToString() names a single field only for a defined, non-combined value; for
            // any other value GetField returns null and the next line throws.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Value;
            else
                return value.ToString();
        }

        /// <summary>
        /// Gets the enum for a given description
        /// </summary>
        /// <param name="description">description for the enum</param>
        /// <param name="enumType">The System type of enum that has to be retrieved</param>
        /// <returns>Enum</returns>
        public static Enum GetEnumValue(string description, Type enumType)
        {
            // The starting value is the enum's default instance, which is also what is returned
            // when no description matches.
            Enum initEnum = (Enum)bribeLioReflectionHelper.CreateInstance(enumType);
			
            foreach (FieldInfo fieldInfo in enumType.GetFields())
            {
                DescriptionAttribute descriptionAttribute =(DescriptionAttribute)bribeLioReflectionHelper.GetAttribute(fieldInfo, typeof(DescriptionAttribute));

                if (descriptionAttribute != null && descriptionAttribute.Value== description)
                {
                    // Descriptions are compared exactly and case-sensitively; the first field
                    // whose description matches wins.
                    return (Enum)fieldInfo.GetValue(initEnum);
                }
            }
            // returning a new instance which would be the first value of the enum
            return initEnum;
        }
        #endregion
        /// <summary>
        /// This function is used to delete a folder along with contents in it
        /// </summary>
        /// <param name="path">path of folder</param>
        /// <returns>true/false</returns>
        public static bool DeleteFolder(string path)
        {
            //1: check whether the path is valid 
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                // recursive delete is true to delete the path along with its files
                Directory.Delete(path, true);
            }

            // Returns true even when the path is empty or missing; a failed delete throws rather
            // than returning false.
            return true;
        }

        public static Stream GetIOStream(string stringObject)
        {
            MemoryStream memStream = new MemoryStream();
            // The whole text is flushed into the stream, which is returned at its start.
            StreamWriter stwrt = new StreamWriter(memStream);
            stwrt.Write(stringObject);
            stwrt.Flush();
            memStream.Position = 0;
            return memStream;
        }

        /// <summary>
        /// Gets the Image object from the resource file with the given image name.
        /// </summary>
        /// <param name="imageName">Name of the Image</param>
        /// <returns>Image Object</returns>
        public static object GetImageFromResx(string imageName)
        {
            // Returns null when no resource has this name; callers must cast the result to the
            // type they expect.
            return Properties.Resources.ResourceManager.GetObject(imageName);
        }
        /// <summary>
        /// Converts the string to byte.
        /// </summary>
        /// <param name="str">string that has to be converted to byte[]</param>
        /// <returns></returns>
        public static byte[] StringToByte(string str)
        {
            byte[] digits = new byte[str.Length];

            for (int i = 0; i <= (str.Length - 1); i++)
            {
                // Each character must be one decimal digit, e.g. "123" gives {1,2,3}; any other
                // character makes Convert.ToByte throw.
                digits[i] = Convert.ToByte((str.Substring(i, 1)));
            }
            return digits;
        }

        /// <summary>
        /// Helper function to Get the Message object for a given message Id
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        public static Message GetMessageObject(string messageID)
        {
            // Scans the message list in order and returns the first entry whose Id matches, or
            // null when none does.
            Messages msgData = (Messages)configService.GetConfig<Messages>();
            Message message = null;
            if (msgData != null)
            {
                foreach (Message tempMsgData in msgData.MessageCollection)
                {
                    if (tempMsgData.Id == messageID)
                    {
                        message = tempMsgData;
                        break;
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Helper function to get the user readable message given the message id.
        /// </summary>
        /// <param name="messageID">Id of the message</param>
        /// <returns>Message</returns>
        public static string GetMessage(string messageID)
        {
            // When the id is not configured, the caller gets this placeholder text rather than
            // null.
            string messageValue = "Message is not defined in the xml store for MessageID :" + messageID;
            Message message = GetMessageObject(messageID);
            if (message != null)
            {
                messageValue = message.Value;
            }
            return messageValue;
        }


        /// <summary>
        /// Helper function to Get the Explorer Bar Group details for a given Group Name
        /// </summary>
        /// <param name="groupName">Explorer Bar Group Name</param>
        /// <returns>Group </returns>
        public static Group GetGroupObject(string groupName)
        {
            // The ShellSettings config itself is assumed non-null here; only its ExplorerBarGroups
            // may be null.
            ExplorerBarGroups groupData = ((ShellSettings)configService.GetConfig<ShellSettings>()).ExplorerBarGroups;
            Group group = null;
            if (groupData != null)
            {
                foreach (Group tempGroupData in groupData.GroupCollection)
                {
                    if (tempGroupData.Name == groupName)
                    {
                        group = tempGroupData;
                        break;
                    }
                }
            }
            return group;
        }

        #region UserSetting Persistence OJT related Code
        /// <summary>
        /// Function which reads the user settings from the isolated storage and deserializes them.
        /// </summary>
        /// <returns>bribeLio user settings that were read.</returns>
        public static UserSettings GetUserSettings()
        {
            UserSettings us = new UserSettings();
            // With nothing stored, the caller gets fresh default settings.
            byte[] bytes = ReadFromIsolatedStorage();
            if (bytes != null)
                us = bribeLioSerializeHelper.Deserialize<UserSettings>(SerializeMode.Binary, us, bytes);
            return us;
        }

        /// <summary>
        /// Function which serializes the user settings and saves them to the isolated storage.
        /// </summary>
        /// <param name="settings">bribeLio user setting to be saved.</param>
        public static void SaveUserSettings(UserSettings settings)
        {
            // Any failure while serializing or writing is swallowed, so a save can be lost without
            // notice.
            try
            {
                WriteToIsolatedStorage("UserSettings.settings", bribeLioSerializeHelper.Serialize(SerializeMode.Binary, settings));
            }
            catch
            {
                //ignored 
            }
        }

        /// <summary>
        /// Function to read the settings file from the Isolated Storage as bytes
        /// </summary>
        /// <returns>byte[]</returns>
        public static byte[] ReadFromIsolatedStorage()
        {
            IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForAssembly();
            byte[] settingsBytes = null;
            // Only checks that some "*.set" file exists, then always opens "UserSettings.set" by
            // that fixed name.
            string[] files = userStore.GetFileNames("*.set");
            if (files.Length != 0)
            {
                IsolatedStorageFileStream stream = new IsolatedStorageFileStream("UserSettings.set",
                                                                                  FileMode.Open,
                                                                                  userStore);
                settingsBytes = new byte[stream.Length];
                // A single Read call is relied on to fill the whole buffer.
                stream.Read(settingsBytes, 0, settingsBytes.Length);
                stream.Close();
            }

            return settingsBytes;
        }

        /// <summary>
        /// Function to write to the Isolated Storage 
        /// </summary>
        /// <param name="fileName">Name of the file for which Isolated Storage has to be done</param>
        /// <param name="serializedStream">Memory Stream object</param>  
        public static void WriteToIsolatedStorage(string fileName, object serializedStream)
        {
            IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForAssembly();

            // The fileName argument is never used; the data always goes to "UserSettings.set", and
            // FileMode.Create replaces any earlier file.
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream("UserSettings.set",
                                                  FileMode.Create,
                                                  userStore))
            {
                // serializedStream must be a MemoryStream; anything else makes ms null and the WriteTo
                // call throws. The serialized bytes are stored as they are.
                MemoryStream ms = serializedStream as MemoryStream;
                ms.WriteTo(stream);
            }
        }
        #endregion UserSetting Persistence OJT related Code


        #region Image Related Functions
       
        /// <summary>
        /// To get the Image from the input string text
        /// </summary>
        /// <param name="ImageText">Input string text</param>
        /// <returns>Bitmap</returns>
        public static Bitmap GetBitmap(string ImageText)
        {
            // An empty string gives null; a null string throws.
            if (ImageText.Length > 0)
            {
                // Line breaks and spaces are stripped first, because Base64 text taken from files
                // may be wrapped.
                byte[] bitmapData = Convert.FromBase64String(FixBase64ForImage(ImageText));

                MemoryStream streamBitmap = new MemoryStream(bitmapData);
                return new Bitmap(streamBitmap);
            }
            else
                return null;
        }

        private static string FixBase64ForImage(string base64Text)
        {
            StringBuilder sbText = new StringBuilder(base64Text, base64Text.Length);
            sbText.Replace("\r\n", string.Empty);
            sbText.Replace(" ", string.Empty);
            return sbText.ToString();
        }

        /// <summary>
        /// To Get the Icon from the input string text
        /// </summary>
        /// <param name="Text">Input Text</param>
        /// <returns>Icon</returns>
        public static Icon GetIcon(string Text)
        {
            Bitmap bm = GetBitmap(Text);
            // GetHicon creates a native icon handle, and Icon.FromHandle does not take ownership
            // of it, so the handle is not freed when the Icon is disposed. The bitmap is not needed
            // once the handle exists.
            IntPtr Hicon = bm.GetHicon();
            Icon newIcon = Icon.FromHandle(Hicon);
            bm.Dispose();
            return newIcon;
        }
        /// <summary>
        /// To Get the Icon from the file Name
        /// </summary>
        /// <param name="strfileName">File Name of the icon</param>
        /// <returns>Icon</returns>
        public static Icon GetIconfromFile(string strfileName)
        {
            Bitmap bm = new Bitmap(strfileName);
            IntPtr Hicon = bm.GetHicon();
            Icon newIcon = Icon.FromHandle(Hicon);
            // Releases the file.
            bm.Dispose();
            return newIcon;
        }
        /// <summary>
        /// To hide the shadow of the form
        /// </summary>
        /// <returns></returns>
        public static Icon GetShadowIcon()
        {
            // A 1x2 bitmap, so the resulting icon is practically invisible.
            Bitmap bm = new Bitmap(1, 2);
            IntPtr Hicon = bm.GetHicon();
            return Icon.FromHandle(Hicon);
        }
        #endregion Image RelatedFunctions        

        /// <summary>
        /// To populate the Object properties from the control having EntityMapper attribute defined
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="control"></param>
        public static void PopulateObjectFromControl(object entity, UltraControlBase control)
        {
            object value = null;
            Control cntrlParent = GetParent(control);
            // The control is looked up as a non-public instance field, named after control.Name,
            // on its nearest Form or UserControl parent.
            FieldInfo fInfo = cntrlParent.GetType().GetField(control.Name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.NonPublic);
            EntityMapperAttribute entityMapper = (EntityMapperAttribute)bribeLioReflectionHelper.GetAttribute(fInfo, typeof(EntityMapperAttribute));
            // fInfo is used above before this check, and a null control would already have thrown
            // inside GetParent.
            if (entityMapper != null && control != null)
            {
                // For these three keys the selected item's ListObject is stored on the entity, not
                // the index. Nothing is selected when SelectedIndex is -1, and then null is stored.
                if (entityMapper.Key == "WorkflowJobType" || entityMapper.Key == "JobGroup" || entityMapper.Key == "JobLocation")
                {
                    UltraComboEditor comboBox = (UltraComboEditor)control;
                    value = comboBox.SelectedIndex < 0 ? null : comboBox.Items[comboBox.SelectedIndex].ListObject;
                }
                else
                    value = bribeLioReflectionHelper.GetPropertyValue(control, GetPropertyName(control));
                

                bribeLioReflectionHelper.SetPropertyValue(entity, entityMapper.Key, value);
            }
        }

        public static Control GetParent(Control cntrl)
        {
            // Walks up the parent chain until it reaches a Form or UserControl. A control with no
            // such ancestor ends up recursing on a null parent and throws.
            if (cntrl.Parent != null)
                if (cntrl.Parent is Form || cntrl.Parent is UserControl)
                    return cntrl.Parent;
            return GetParent(cntrl.Parent);
        }

        public static string GetPropertyName(object cntrl)
        {
            // Matches on the simple type name only, so subclasses fall to the empty result.
            switch (cntrl.GetType().Name)
            {
                case "UltraTextEditor":
                    return "Text";
                case "UltraCheckEditor":
                    return "CheckedValue";
                case "UltraComboEditor":
                    return "SelectedIndex";
                case "TrackBar":
                    return "Value";
                case "UltraNumericEditor":
                    return "Value";
                case "UltraDateTimeEditor":
                    return "Value";
            }
            return string.Empty;
        }

        public static T ParseEnum<T>(string value)
        {
            // IsDefined is case-sensitive and has no fallback, e.g. "high" fails where "High" is
            // defined, and the result is default(T).
            if (Enum.IsDefined(typeof(T), value))
                return (T)Enum.Parse(typeof(T), value);
            else
                return default(T);
        }

        public static Enum ParseEnum(Type type, string value)
        {
            if (Enum.IsDefined(type, value))
                return (Enum)Enum.Parse(type, value);
            else
                return null;
        }

        public static Enum ParseEnum(Type type, int value)
        {
            // Enum.Parse accepts any integer, even one with no named member.
            return (Enum)Enum.Parse(type, value.ToString());
        }

        public static ArrayList ConvertToArrayList(object[] array)
        {
            ArrayList arrayList = new ArrayList();
            foreach (object entity in array)
            {
                arrayList.Add(entity);
            }

            return arrayList;
        }
        /// <summary>
        /// To Populate the control from the object
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="control"></param>
        public static void PopulateControlFromObject(object entity, Control control)
        {
            object cntrlFieldValue;

            FieldInfo[] fieldsinfo = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (FieldInfo fieldInfo in fieldsinfo)
            {
                cntrlFieldValue = fieldInfo.GetValue(control);
                EntityMapperAttribute entityMapper = (EntityMapperAttribute)bribeLioReflectionHelper.GetAttribute(fieldInfo, typeof(EntityMapperAttribute));
                string propVal = string.Empty;
                if (entityMapper != null)
                {
                    // The entity property must be a string, or this cast throws.
                    propVal = (string)bribeLioReflectionHelper.GetPropertyValue(entity, entityMapper.Key);
                    if (cntrlFieldValue is UltraTextEditor)
                    {
                        bribeLioReflectionHelper.SetPropertyValue(cntrlFieldValue, "Text", propVal);
                    }
                    else if (cntrlFieldValue is UltraCheckEditor)
                    {
                        bribeLioReflectionHelper.SetPropertyValue(cntrlFieldValue, "CheckedValue", propVal);
                    }
                    else if (cntrlFieldValue is UltraComboEditor)
                    {
                        // FindString matches by prefix; -1 clears the selection.
                        bribeLioReflectionHelper.SetPropertyValue(cntrlFieldValue, "SelectedIndex", GetSelectedIndex(propVal, cntrlFieldValue as UltraComboEditor));
                    }
                }


            }
        }

        private static int GetSelectedIndex(string key, UltraComboEditor cbEditor)
        {
            return cbEditor.FindString(key);
        }

        public static bribeLioAppSettings GetAppSettings()
        {
            return (bribeLioAppSettings)configService.GetConfig<bribeLioAppSettings>();
        }
        //Task 1116C - Merge the rows which are similar in all fileds except qty and these records are combined together
        //If the resulting Qty is Zero then the row is removed.
        //There are two functions UnionRows and DistinctRows for doing this. UnionRows check for Qty and if its Zero, then check group allocation and PSM state
        //Qty Columns to be ignored are passed to ignoreColumns Arguments.
        public static DataTable UnionRows(DataTable pOriginalTable, ArrayList PlotLabels, params string[] ignoreColumns)
        {
            // The result table and the table of matched rows share the original schema. Rows are
            // removed from the caller's table as the loop runs.
            DataTable pOperationsTable = pOriginalTable.Clone();
            DataTable PMDGridTempTable = pOriginalTable.Clone();
            int totalRows = pOriginalTable.Rows.Count;
            if (totalRows > 0)
            {
                do
                {
                    // Always takes the row at index totalRows-1, so totalRows must stay in step
                    // with every row removed below.
                    DataRow currRow = pOriginalTable.Rows[totalRows - 1];
                    DataRow[] rows = pOriginalTable.Select(GetSelectQuery(currRow, ignoreColumns));

                    #region Just in case the Qty > 3 digit
                    for (int i = 0; i < rows.Length; i++)
                    {
                        for (int j = i + 1; j < rows.Length; j++)
                        {
                            // Columns 1, 2 and 4 are compared by position, so this depends on the
                            // table's column order.
                            if (rows[i].ItemArray[1].ToString() == rows[j].ItemArray[1].ToString() &&
                                rows[i].ItemArray[2].ToString() == rows[j].ItemArray[2].ToString() &&
                                rows[i].ItemArray[4].ToString() == rows[j].ItemArray[4].ToString())
                            {
                                pOriginalTable.Rows.Remove(rows[j]);
                                totalRows--;
                                rows[j].Delete();
                                rows = pOriginalTable.Select(GetSelectQuery(rows[j - 1], ignoreColumns));
                            }
                        }
                    }
                    #endregion Just in case the Qty > 3 digit

                    // A group is merged only when it has at least as many rows as there are plot
                    // labels and more than one row.
                    if (rows.Length > 1 && rows.Length >= PlotLabels.Count)
                    {
                        foreach (DataRow dr in rows)
                        {
                            PMDGridTempTable.Rows.Add(dr.ItemArray);
                        }
                        pOperationsTable.Rows.Add(GetSingleRow(rows));
                        foreach (DataRow dr in rows)
                        {
                            pOriginalTable.Rows.Remove(dr);
                            totalRows--;
                        }
                    }
                    else
                    {
                        totalRows--;
                    }
                }
                while (totalRows > 0);
            }

            // If any plot label has no merged row, every merged result is discarded and an empty
            // table is returned.
            bool isOperationsCommontoAll = CommonOperationForAllPlotLabels(PlotLabels, PMDGridTempTable);
            if (!isOperationsCommontoAll)
            {
                pOperationsTable.Rows.Clear();
            }
            return pOperationsTable;
        }

        /// <summary>
        /// All rows which are similar in all columns except qty, join and merge the hashcodes of the rows and return the single row.
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private static object[] GetSingleRow(DataRow[] rows)
        {
            string hashcode = string.Empty;
            foreach (DataRow drow in rows)
            {
                // E.g. hash codes "a" and "b" give "a#b#". The first row is changed in place and
                // returned as the merged row.
                hashcode = hashcode + drow["HashCode"].ToString() + "#";
            }
            rows[0]["HashCode"] = hashcode;
            return rows[0].ItemArray;
        }
        /// <summary>
        /// Take only distinct rows without touching the qty. When we Union the rows, we get the required 
        /// </summary>
        /// <param name="pOriginalTable"></param>
        /// <param name="PlotLabels"></param>
        /// <param name="ignoreColumns"></param>
        /// <returns></returns>
        public static DataTable DistinctRows(DataTable pOriginalTable, ArrayList PlotLabels, params string[] ignoreColumns)
        {
            DataTable sortedTable = pOriginalTable.Clone();
            DataTable DistinctTable = pOriginalTable.Clone();
            for (int i = 0; i < PlotLabels.Count; i++)
            {
                // Quotes are doubled to escape them in the filter expression. Within each label,
                // rows are ordered by LengthForSort.
                DataRow[] Rows = pOriginalTable.Select("PlotLabel='" + PlotLabels[i].ToString().Replace("'", "''") + "'", "LengthForSort ASC");
                if (Rows.Length > 0)
                {
                    foreach (DataRow dr in Rows)
                    {
                        sortedTable.Rows.Add(dr.ItemArray);
                    }
                }

                // The view sort does not affect Merge, which copies rows in their stored order.
                sortedTable.DefaultView.Sort = sortedTable.Columns[5].ColumnName + " asc";
                DistinctTable.Merge(sortedTable);
                sortedTable.Rows.Clear();
            }
            return DistinctTable;
        }
        /// <summary>
        /// To Get the selection query for the PMDGrid
        /// </summary>
        /// <param name="row">Row to be parsed</param>
        /// <param name="ignoreColumns">Columns need to be ignored</param> 
        /// <returns>returns the selection query</returns>
        private static string GetSelectQuery(DataRow row, params string[] ignoreColumns)
        {
            string query = string.Empty;
            bool first = true;
            ArrayList columnsList = ConvertToArrayList(ignoreColumns);
            foreach (DataColumn col in row.Table.Columns)
            {
                if (!columnsList.Contains(col.ColumnName))
                {
                    if (!first)
                    {
                        query = query + " AND ";
                    }
                    first = false;
                    // Each column is compared as a string against the row's value, with nulls
                    // turned into empty strings through IsNull.
                    query = query + "IsNull(" + col.ColumnName + ",'')='" + row[col.ColumnName].ToString().Replace("'", "''") + "'";
                }
            }
            return query;
        }

        private static bool CommonOperationForAllPlotLabels(ArrayList PlotLabels, DataTable OperationsTable)
        {
            int matchCount = 0;
            for (int i = 0; i < PlotLabels.Count; i++)
            {
                matchCount = 0;
                foreach (DataRow row in OperationsTable.Rows)
                {
                    if (PlotLabels[i].ToString() == row["PlotLabel"].ToString())
                    {
                        matchCount++;
                    }
                }
                // Returns false as soon as any label has no matching row; an empty label list
                // gives true.
                if (matchCount < 1)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
