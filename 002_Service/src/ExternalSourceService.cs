/*
 * Reads ExternalFile/ExternalSource.json under the application base directory and deserializes it
 * into an ExternalSource; a missing or unreadable file makes File.ReadAllText throw to the caller.
 */
using Model.ExternalSource;
using Newtonsoft.Json;
using System;
namespace Service
{
    public class ExternalSourceService
    {
        public Model.ExternalSource.ExternalSource GetExternalSource()
        {
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExternalFile/ExternalSource.json");

            string res = System.IO.File.ReadAllText(path);
            Model.ExternalSource.ExternalSource obj = JsonConvert.DeserializeObject<Model.ExternalSource.ExternalSource>(res);
            return obj;
        }
    }
}
