/*
 * Holds the application settings along with the code that loads, saves and license-checks them.
 * _config_info supplies defaults through its constructor. Baby keeps one shared instance in
 * config, reads it from enviroment/config.json with Json.NET and writes it back indented. Other
 * code reads the language through Baby.language, which proxies config.language, and XDictionary
 * reads its file with Baby.coder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json;

namespace FlowStudio
{
    [Serializable]
    public class _config_info
    {
        /// <summary>
        /// These defaults remain for a missing file or for any property the JSON omits, because
        /// Json.NET builds the object with this constructor first. Each URL is built from its port
        /// only here, so changing a port later leaves its URL unchanged.
        /// </summary>
        public _config_info()
        {
            copyright = "Beijing Elvitra Ltd.";
            software = "FlowStudio";
            release = "";
            language = "chinese";

            designer_port = 2117;
            designer_http = "http://127.0.0.1:" + designer_port + "/";

            engine_port = 2118;
            engine_http = "http://127.0.0.1:" + engine_port + "/";

            simulate_port = 2119;
            simulate_http = "http://127.0.0.1:" + simulate_port + "/";

            flow_path = serial_code = payed_code = "";
        }

        public string copyright { get; set; }
        public string software { get; set; }
        public string release { get; set; }
        public string language { get; set; }
        public int designer_port { get; set; }
        public string designer_http { get; set; }
        public int engine_port { get; set; }
        public string engine_http { get; set; }
        public int simulate_port { get; set; }
        public string simulate_http { get; set; }
        public string flow_path { get; set; }
        public string serial_code { get; set; }
        public string payed_code { get; set; }
    }

    public static class Baby
    {
        static string filename = Application.StartupPath + "/enviroment/config.json";
        public static string language
        {
            get
            {
                return config.language;
            }
            set
            {
                config.language = value;
            }
        }
        public static string app_name = "Flow Studio " + System.DateTime.Now.Year;    
        public static Encoding coder = System.Text.Encoding.GetEncoding("utf-8");
        public static string json_load_data = "";
        /// <summary>
        /// A missing file keeps the defaults, and the ?? keeps the current config when the JSON is
        /// null. release is always replaced by the running product version, and a flow_path that is
        /// not an existing directory falls back to the startup folder. A read or parse error is
        /// shown in a message box and leaves config as it was.
        /// </summary>
        public static void Load()
        {
            if (File.Exists(filename) == false)
            {
                return;
            }

            try
            {
                StreamReader file = new StreamReader(filename, System.Text.Encoding.GetEncoding("utf-8"));
                string buf = file.ReadToEnd();
                file.Close();

                config = JsonConvert.DeserializeObject<_config_info>(buf) ?? config;
                config.release = Application.ProductVersion;
                if (Directory.Exists(config.flow_path) == false)
                {
                    config.flow_path = Application.StartupPath;
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reparses compact JSON into a generic object and writes it again with four-space
        /// indentation; input that parses to null is returned unchanged.
        /// </summary>
        private static string ConvertJsonString(string str)
        {
            //格式化json字符串
            JsonSerializer serializer = new JsonSerializer();
            TextReader tr = new StringReader(str);
            JsonTextReader jtr = new JsonTextReader(tr);
            object obj = serializer.Deserialize(jtr);
            if (obj != null)
            {
                StringWriter textWriter = new StringWriter();
                JsonTextWriter jsonWriter = new JsonTextWriter(textWriter)
                {
                    Formatting = Formatting.Indented,
                    Indentation = 4,
                    IndentChar = ' '
                };
                serializer.Serialize(jsonWriter, obj);
                return textWriter.ToString();
            }
            else
            {
                return str;
            }
        }
        
        /// <summary>
        /// Overwrites the whole file with the indented JSON of config; errors go to a message box.
        /// </summary>
        public static void Save()
        {
            try
            {
                string buf = JsonConvert.SerializeObject(config);
                buf = ConvertJsonString(buf);

                StreamWriter writer = new StreamWriter(filename, false, 
                    System.Text.Encoding.GetEncoding("utf-8"));
                writer.Write(buf);
                writer.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Load replaces this reference with a newly deserialized object.
        /// </summary>
        public static _config_info config = new _config_info();

        /// <summary>
        /// Returns true only when serial_code has 29 characters, payed_code has 32, and
        /// String.Compare finds payed_code equal to CryptHelper.MD5 of the serial, an equals sign
        /// and ChecksumHelper.Value of the serial.
        /// </summary>
        public static bool Verified()
        {
            if (config.serial_code.Length != 29)
            {
                return false;
            }
            if (config.payed_code.Length != 32)
            {
                return false;
            }

            if (String.Compare(CryptHelper.MD5(config.serial_code + "="
                + ChecksumHelper.Value(config.serial_code)),
                config.payed_code) == 0)
            {
                return true;
            }


            return false;
        }
    }
}
