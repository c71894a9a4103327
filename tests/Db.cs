using Galvavio.Data.Core.DAL;
using System;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalvaVio.Tests
{
    /// <summary>
    /// A fresh database made from the schema file that ships with DataCore, for one test class.
    /// </summary>
    public class Db
    {
        public Db()
        {
            if (!DbFactAttribute.CanRun)
            {
                return;
            }
            var folder = Path.Combine(Path.GetTempPath(), "galvavio-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (var schema = new StreamReader(typeof(GalvavioDataContext).Assembly.GetManifestResourceStream("DAL.GalvavioSchema.sql")))
            {
                Exec(schema.ReadToEnd());
            }
        }

        /// <summary>
        /// Runs SQL on the test database with its values as parameters @p0, @p1, ...
        /// </summary>
        public void Exec(string sql, params object[] values)
        {
            var folder = (string)AppDomain.CurrentDomain.GetData("DataDirectory");
            using (var connection = new SQLiteConnection($"data source={folder}/Galvavio.db"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// A test that needs the database; skipped where no served SQLite native library loads
    /// (anything but x86-64).
    /// </summary>
    public class DbFactAttribute : FactAttribute
    {
        public static bool CanRun => RuntimeInformation.ProcessArchitecture == Architecture.X64;

        public DbFactAttribute()
        {
            if (!CanRun)
            {
                Skip = "no SQLite native library for this machine";
            }
        }
    }
}
