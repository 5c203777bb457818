using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELTERA;
using PELTERA.Post;
using PELTERA.Stan;
using PELTERA.STAN_Print;

namespace Host
{
    /// <summary>
    /// Stands in for the host application that drives PELTERA: one verb a call, the real classes
    /// called as a host calls them, and what comes back printed.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            using (AnswerMessageBoxes())
            {
                if (args.Length >= 2 && args[0] == "import")
                {
                    return Import(args[1], args.Length >= 3 && args[2] == "test") ? 0 : 1;
                }
            }
            Console.Error.WriteLine("usage: Host.exe import <file.dat> [test]");
            return 2;
        }

        /// <summary>
        /// Nobody sits at the screen of this host (it runs under xvfb), so it answers each message
        /// box the code shows: the text goes to standard output as "message: ..." and the box is
        /// closed. The timer ticks inside the message box's own modal loop. Mono keeps the text
        /// of its message box form in the field msgbox_text.
        /// </summary>
        public static IDisposable AnswerMessageBoxes()
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Console.WriteLine("message: " + text.GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Sets the data file and the mode on the Manager as the host does, runs the import and
        /// prints what NrPost then holds.
        /// </summary>
        public static bool Import(string datPath, bool test)
        {
            string full = Path.GetFullPath(datPath);
            Manager manager = Manager.GetInstance();
            manager.StanDataFilePath = Path.Combine(Path.GetDirectoryName(full), Path.GetFileNameWithoutExtension(full));
            manager.AppMode = test ? Common.AppMode.PrintTestValue : Common.AppMode.PrintNormal;

            bool ok = new FileCommand_ImportStanResult().Do();
            Console.WriteLine("import " + (ok ? "ok" : "failed"));
            if (ok)
            {
                Print(NrPost.GetInstance());
            }
            return ok;
        }

        static void Print(NrPost post)
        {
            Console.WriteLine("house " + post.HouseName);
            Console.WriteLine("axes X " + post.AxisXs.Count + ", Y " + post.AxisYs.Count + ", Z " + post.AxisZs.Count);
            Console.WriteLine("nodes " + post.Nodes.Count);
            Console.WriteLine("boundaries " + post.Boundaries.Count);
            Console.WriteLine("members " + post.MemberDatas.Count);
            Console.WriteLine("trusses " + post.TrussDatas.Count);
            Console.WriteLine("walls " + post.WallDatas.Count);
            Console.WriteLine("load cases " + string.Join(", ", post.LoadCaseNames.Select(p => p.Key + ":" + p.Value)));
            Console.WriteLine("member axial forces " + PerCase(post.MemberAxialStresses));
            Console.WriteLine("member moments Mz " + PerCase(post.MemberBendingMomentMzs));
            Console.WriteLine("truss forces " + PerCase(post.TrussStresses));
            Console.WriteLine("wall stresses " + PerCase(post.WallStresses));
            Console.WriteLine("displacements " + PerCase(post.NodeDisplacements));
            Console.WriteLine("reactions " + PerCase(post.Reactions));
            Console.WriteLine("section checks " + PerCase(post.SectionVerificationts));
            foreach (var type in post.MValues.Keys)
            {
                Console.WriteLine("check ratios M " + type + " " + PerCase(post.MValues[type]));
            }
            foreach (var type in post.QValues.Keys)
            {
                Console.WriteLine("check ratios Q " + type + " " + PerCase(post.QValues[type]));
            }
        }

        /// <summary>
        /// "case:count" for each load case.
        /// </summary>
        static string PerCase<T>(Dictionary<int, Dictionary<int, T>> byCase)
        {
            return byCase == null ? "none" : string.Join(", ", byCase.Select(p => p.Key + ":" + p.Value.Count));
        }
    }
}
