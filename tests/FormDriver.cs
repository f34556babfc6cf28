using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltera;
using Xunit;

// One form at a time: every form opens the lowest serial port at its start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RadioConfig.Tests
{
    /// <summary>Starts the main form as Main does and reaches its parts.</summary>
    static class FormDriver
    {
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(this MainForm form, string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(this MainForm form, string method)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        /// <summary>Two tone channels with RX apart from TX, an empty one, and every setting off its first item.</summary>
        public static void Fill(MainForm form)
        {
            DataTable channels = form.Get<DataTable>("dt_Channels");
            channels.Rows[0].ItemArray = new object[] { 1, "152500.00", "151712.50", "CTCSS 67.0", "CTCSS 100.0", "2", "3" };
            channels.Rows[2].ItemArray = new object[] { 3, "155000.00", "155000.00", "Нет", "CTCSS 250.3", "1", "1" };
            var settings = new Dictionary<int, string>
            {
                [11] = "10", [12] = "600 c", [13] = "10", [14] = "Вкл", [15] = "Вкл", [16] = "10", [17] = "Вкл",
                [21] = "3", [22] = "7", [23] = "11", [31] = "6", [32] = "2",
                [41] = "Вкл", [42] = "10", [43] = "5", [51] = "5", [52] = "7",
            };
            DataTable tree = form.Get<DataTable>("dt_Tree");
            foreach (var setting in settings) tree.Rows.Find(setting.Key)["Value"] = setting.Value;
        }

        /// <summary>What the grid and the tree hold, as text.</summary>
        public static string[] Shown(MainForm form)
        {
            return form.Get<DataTable>("dt_Channels").Rows.Cast<DataRow>()
                .Concat(form.Get<DataTable>("dt_Tree").Rows.Cast<DataRow>())
                .Select(row => string.Join("|", row.ItemArray)).ToArray();
        }
    }
}
