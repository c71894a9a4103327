/*
 * Reads appsettings.json from the web application's physical root and copies selected values into
 * the static DataSettings holder, which is the state this code shares with the rest of the
 * program. GetSettings walks the top-level JSON properties and, for each recognised section,
 * creates a fresh settings object and fills it from child properties whose names match exactly.
 * DataSettings is populated only after GetSettings has run, and sections missing from the file
 * leave their existing DataSettings fields untouched.
 */
using Newtonsoft.Json;
using System.Web;
using System.IO;
using System.Web.Http;
using Galvavio.Global;
using System.Net.Http;

namespace GalvaVio.WebAPI
{
    public static class DataSettingsConfig
    {
        public static void GetSettings()
        {
            // StreamReader throws FileNotFoundException when the file is absent, and the using
            // block disposes the reader even if parsing fails.
            using (StreamReader reader = new StreamReader(System.IO.Path.Combine(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath, "appsettings.json")))
            {
                // Declaring the result as dynamic lets the loops read Name and Value from each
                // JSON property without casts; malformed JSON throws here.
                dynamic json = JsonConvert.DeserializeObject(reader.ReadToEnd());

                // Top-level names other than the four checked below are skipped silently.
                foreach (var jObject in json)
                {
                    if (jObject.Name == "ConnectionString")
                    {
                        // A new object replaces any earlier one, so if a section name appears
                        // twice, the last occurrence wins and the earlier section's fields are
                        // discarded.
                        DataSettings.ConnectionString = new ConnectionString();

                        // Key matching is case-sensitive: this section expects "UserName" while
                        // Email expects "Username", so a key spelled "Username" here is ignored
                        // and UserName stays unset.
                        foreach (var connectionString in jObject.Value)
                        {
                            if (connectionString.Name == "Server")
                            {
                                DataSettings.ConnectionString.Server = connectionString.Value;
                                // The continue only skips the remaining name checks for this key
                                // and does not change the result.
                                continue;
                            }

                            if (connectionString.Name == "Database")
                            {
                                DataSettings.ConnectionString.Database = connectionString.Value;
                                continue;
                            }

                            if (connectionString.Name == "UserName")
                            {
                                DataSettings.ConnectionString.UserName = connectionString.Value;
                                continue;
                            }

                            if (connectionString.Name == "Password")
                            {
                                DataSettings.ConnectionString.Password = connectionString.Value;
                                continue;
                            }

                            if (connectionString.Name == "IsTrustedConnection")
                            {
                                DataSettings.ConnectionString.IsTrustedConnection = connectionString.Value;
                                continue;
                            }
                        }
                    }

                    if (jObject.Name == "Email")
                    {
                        DataSettings.Email = new Email();

                        foreach (var email in jObject.Value)
                        {
                            if (email.Name == "Host")
                            {
                                DataSettings.Email.Host = email.Value;
                                continue;
                            }

                            if (email.Name == "Port")
                            {
                                // Each assignment relies on run-time conversion of the JSON token
                                // to the target property's type, so the token's JSON type must fit
                                // that property.
                                DataSettings.Email.Port = email.Value;
                                continue;
                            }

                            if (email.Name == "From")
                            {
                                DataSettings.Email.From = email.Value;
                                continue;
                            }

                            if (email.Name == "Username")
                            {
                                DataSettings.Email.Username = email.Value;
                                continue;
                            }

                            if (email.Name == "Password")
                            {
                                DataSettings.Email.Password = email.Value;
                                continue;
                            }
                        }
                    }

                    if (jObject.Name == "LoggerPath")
                    {
                        // This section reads only the "Path" key.
                        DataSettings.LoggerPath = new LoggerPath();

                        foreach (var loggerPath in jObject.Value)
                        {
                            if (loggerPath.Name == "Path")
                            {
                                DataSettings.LoggerPath.Path = loggerPath.Value;
                                continue;
                            }
                        }
                    }

                    if (jObject.Name == "Security")
                    {
                        // Only "API_KEY" is read from this section, and any other keys in it are
                        // ignored.
                        DataSettings.Security = new Security();

                        foreach (var security in jObject.Value)
                        {

                            if (security.Name == "API_KEY")
                            {
                                DataSettings.Security.API_KEY = security.Value;
                                continue;
                            }
                        }
                    }

                }
            }
        }
    }
}
