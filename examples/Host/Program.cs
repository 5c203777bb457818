using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            if (args.Length >= 2 && args[0] == "import")
            {
                return Import(args[1], args.Length >= 3 && args[2] == "test") ? 0 : 1;
            }
            if (args.Length >= 2 && Edits.ContainsKey(args[0]))
            {
                return Edit(args[1], Edits[args[0]]()) ? 0 : 1;
            }
            Console.Error.WriteLine("usage: Host.exe import <file.dat> [test]");
            Console.Error.WriteLine("       Host.exe axis-x|axis-y|axis-z|layout <file.dat>");
            return 2;
        }

        /// <summary>
        /// The commands that edit the grid lines (X, Y, Z) and the member-layout files.
        /// </summary>
        static readonly Dictionary<string, Func<PELTERA.STAN_Print.Commands.CommandBase>> Edits = new Dictionary<string, Func<PELTERA.STAN_Print.Commands.CommandBase>>
        {
            { "axis-x", () => new OutputCommand_Cmd5() },
            { "axis-y", () => new OutputCommand_Cmd6() },
            { "axis-z", () => new OutputCommand_Cmd7() },
            { "layout", () => new OutputCommand_Cmd8() },
        };

        /// <summary>
        /// Imports the model (the axis file may not exist yet), then runs the edit command.
        /// </summary>
        public static bool Edit(string datPath, PELTERA.STAN_Print.Commands.CommandBase command)
        {
            if (!Import(datPath, Common.AppMode.EditAxis))
            {
                return false;
            }
            bool ok = command.Do();
            Console.WriteLine(command.GetType().Name + " " + (ok ? "ok" : "failed"));
            return ok;
        }

        public static bool Import(string datPath, bool test)
        {
            return Import(datPath, test ? Common.AppMode.PrintTestValue : Common.AppMode.PrintNormal);
        }

        /// <summary>
        /// Sets the data file and the mode on the Manager as the host does, runs the import and
        /// prints what NrPost then holds.
        /// </summary>
        public static bool Import(string datPath, Common.AppMode mode)
        {
            string full = Path.GetFullPath(datPath);
            Manager manager = Manager.GetInstance();
            manager.StanDataFilePath = Path.Combine(Path.GetDirectoryName(full), Path.GetFileNameWithoutExtension(full));
            manager.AppMode = mode;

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
