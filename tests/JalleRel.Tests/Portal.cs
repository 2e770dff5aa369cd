using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace JalleRel.Tests
{
    // Runs code in-process as the web portal does: inside an ASP.NET application on a scratch copy of src/JalleRel's
    // Web.config and bin (with this assembly beside them), with HttpContext.Current set and a transaction of its own open.
    public class Portal : MarshalByRefObject
    {
        public static Portal Start()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "run.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string app = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N")), bin = Path.Combine(app, "bin");
            Directory.CreateDirectory(bin);
            File.Copy(Path.Combine(root, "src/JalleRel/Web.config"), Path.Combine(app, "Web.config"));
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(bin, Path.GetFileName(dll)));
            return (Portal)ApplicationHost.CreateApplicationHost(typeof(Portal), "/", app);
        }

        // Calls work(service, transaction, args) under an open transaction, then commits it unless work rolled it back;
        // returns what work returned.
        // work crosses into the application's domain: a static method.
        public string[] InTransaction(Func<OperationService, SqlTransaction, string[], string[]> work, params string[] args)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
            {
                conn.Open();
                SqlTransaction trn = conn.BeginTransaction();
                string[] result = work(new OperationService(), trn, args);
                if (trn.Connection != null) trn.Commit();
                return result;
            }
        }
    }
}
