using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace MimeRia.Infrastructure.bribeLioSharedServices
{
    /// <summary>Values from the program's configuration.</summary>
    public class AppConfig
    {
        private static readonly AppConfig instance = new AppConfig();

        private AppConfig()
        {
            TJConfigDefaults = new Hashtable();
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bribeLioConfigSettings.xml"));
            foreach (XmlElement entry in document.SelectNodes("/bribeLioConfigSettings/TJConfigDefaults/add"))
            {
                TJConfigDefaults[entry.GetAttribute("key")] = entry.GetAttribute("value");
            }
        }

        public static AppConfig GetInstance()
        {
            return instance;
        }

        /// <summary>Setting defaults by full path key, e.g. "Root|Label|Priority", from the TJConfigDefaults section.</summary>
        public Hashtable TJConfigDefaults { get; private set; }
    }

    /// <summary>Splits a text into tokens and hands them out in order.</summary>
    public class StringTokenizer
    {
        private string[] tokens = new string[0];
        private int next;

        /// <summary>A new tokenizer.</summary>
        public static StringTokenizer GetInstance()
        {
            return new StringTokenizer();
        }

        /// <summary>Splits the text at each delimiter; empty tokens are dropped.</summary>
        public void Tokenize(string text, char[] delimiters)
        {
            tokens = text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            next = 0;
        }

        /// <summary>The next token; null after the last.</summary>
        public string NextToken()
        {
            return next < tokens.Length ? tokens[next++] : null;
        }

        /// <summary>The number of tokens in the text.</summary>
        public int Count
        {
            get { return tokens.Length; }
        }
    }

    /// <summary>Reports errors that are not passed on to the caller.</summary>
    public static class ExceptionService
    {
        /// <summary>Writes the message to the trace as an error.</summary>
        public static void Notify(string message)
        {
            Trace.TraceError(message);
        }
    }
}
