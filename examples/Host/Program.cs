/*
 * Runs one command-line verb against the PELTERA classes and returns an exit code: 0 on success, 1
 * on failure, 2 on a usage error. Import sets the data path and mode on the shared Manager and
 * runs the import, after which the NrPost singleton holds the model and its results. PrintResult
 * and Edit both import first, then hand NrPost's data to Plot or run an edit command. XSection
 * instead creates one XSectionMainInterface and calls its methods in the order given. Results go
 * to standard output and usage errors to standard error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using PELTERA;
using PELTERA.Post;
using PELTERA.Stan;
using PELTERA.STAN_Print;
using XSectionMainInterface = PELTERA.XSection.XSectionMainInterface;
using XSectionType = PELTERA.XSection.XSectionType;

namespace Host
{
    /// <summary>
    /// Stands in for the host application that drives PELTERA: one verb a call, the real classes
    /// called as a host calls them, and what comes back printed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The verbs open Windows Forms windows and print dialogs, so the main thread is marked as
        /// a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Verbs are tried in order. xsection needs at least the method list and the .dat path;
            // a fourth argument is optional and is passed on as null when absent.
            if (args.Length >= 1 && args[0] == "xsection")
            {
                if (args.Length < 3)
                {
                    Console.Error.WriteLine("usage: Host.exe xsection <method>[+<method>...] <file.dat> [S|W | readonly | <new.dat>]");
                    return 2;
                }
                return XSection(args[1], args[2], args.Length >= 4 ? args[3] : null) ? 0 : 1;
            }
            if (args.Length >= 2 && args[0] == "import")
            {
                // Only a third argument of exactly "test" selects the test-value mode; anything
                // else, or nothing, gives the normal print mode.
                return Import(args[1], args.Length >= 3 && args[2] == "test") ? 0 : 1;
            }
            if (args.Length >= 2 && (args[0] == "print" || args[0] == "preview"))
            {
                // print and preview share one path; the verb only decides whether Plot prints or
                // opens the preview.
                return PrintResult(args[1], args.Length >= 3 && args[2] == "test", args[0] == "preview") ? 0 : 1;
            }
            // Any key of Edits is a verb, and its factory builds a fresh command for each run.
            // Arguments after the path are ignored.
            if (args.Length >= 2 && Edits.ContainsKey(args[0]))
            {
                return Edit(args[1], Edits[args[0]]()) ? 0 : 1;
            }
            Console.Error.WriteLine("usage: Host.exe import|print|preview <file.dat> [test]");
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
            // The command runs only if the import succeeded; a failed import returns false before
            // the command is even built into a run.
            if (!Import(datPath, Common.AppMode.EditAxis))
            {
                return false;
            }
            // The result of Do becomes both the printed "ok" or "failed" line and the value
            // returned to Main.
            bool ok = command.Do();
            Console.WriteLine(command.GetType().Name + " " + (ok ? "ok" : "failed"));
            return ok;
        }

        public static bool Import(string datPath, bool test)
        {
            // test maps to PrintTestValue mode and anything else to PrintNormal, so the same file
            // imports with either set of print settings.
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
            // The Manager gets the absolute .dat path without its extension; a relative path is
            // resolved against the current directory. For example model.dat in C:\m gives
            // C:\m\model.
            manager.StanDataFilePath = Path.Combine(Path.GetDirectoryName(full), Path.GetFileNameWithoutExtension(full));
            manager.AppMode = mode;

            // A new import command is made for each call; only its Do result decides whether the
            // NrPost summary is written.
            bool ok = new FileCommand_ImportStanResult().Do();
            Console.WriteLine("import " + (ok ? "ok" : "failed"));
            if (ok)
            {
                Print(NrPost.GetInstance());
            }
            return ok;
        }

        /// <summary>
        /// Imports, then hands the print settings NrPost holds to Plot (the stress settings, or the
        /// check-ratio ones in test mode) and prints the diagrams on the default printer or opens
        /// the preview. The printed grid lines and member files are the streets marked 1.
        /// </summary>
        public static bool PrintResult(string datPath, bool test, bool preview)
        {
            // The test flag chooses the import mode and, below, whether NrPost's stress settings
            // or its check-ratio settings are used.
            if (!Import(datPath, test))
            {
                return false;
            }
            NrPost post = NrPost.GetInstance();
            // Builds every printable area: one AxisItem per X, Y and Z grid line and then per
            // member-layout file, in that order. Plot gets this whole list as PrintData, while
            // only the matched subset below becomes PrintItems.
            var area = post.AxisXs.Select(a => new AxisItem(AxisType.X, a))
                .Concat(post.AxisYs.Select(a => new AxisItem(AxisType.Y, a)))
                .Concat(post.AxisZs.Select(a => new AxisItem(AxisType.Z, a)))
                .Concat(post.memDatas.Select(m => new AxisItem(AxisType.File, m))).ToList();
            var streets = test ? post.TestStreets : post.StressStreets;
            // Keeps streets flagged isPrint == 1 and matches each by type and name to an area; the
            // first match wins, and a street naming no area gives null and is dropped. For example
            // a street (Y, "Y1", 1) yields the Y1 item, while (X, "X9", 1) with no X9 grid line
            // yields nothing.
            var items = streets.Where(s => s.isPrint == 1)
                .Select(s => area.FirstOrDefault(a => a.Type == s.streetType && a.Name == s.streetName))
                .Where(a => a != null).ToList();

            using (var plot = new Plot())
            {
                plot.PlotData = post;
                plot.DrawingMode = PlotDrawingMode.PRINTER;
                // A newly made PrinterSettings refers to the default printer.
                plot.PrinterSetting = new PrinterSettings();
                plot.PrintTypes = test ? post.TestTypes : post.StressTypes;
                plot.PrintForce = test ? post.TestLoadCases : post.StressLoadCases;
                plot.PrintData = area;
                plot.PrintItems = items;
                plot.ValueFontSize = test ? post.FontSizeTest : post.FontSizeStress;
                plot.HouseName = post.HouseName;
                plot.DataName = post.HouseName;
                // Plot gets the absolute .dat path with its extension, unlike the extension-less
                // path handed to the Manager.
                plot.FilePath = Path.GetFullPath(datPath);
                // The unit type comes from the model's control data held by the Manager, not from
                // NrPost.
                plot.UnitType = Manager.GetInstance().StanModel.Control.Prop4;
                // BasicConfiguration: digits and magnification of 0 moment, 1 shear, 2 axial
                // force, 3 displacement, 4 reaction, 11 check ratio.
                var basic = post.PrintBasicDatas;
                // Each setting is applied only when its key is present, so Plot keeps its own
                // value otherwise. Keys 4 and 11 set only the digit count; a magnification is
                // taken from keys 0 to 3 only.
                if (basic.ContainsKey(0)) { plot.FormatNumBendingMoment = basic[0].numberDigit; plot.BendingMomentRatio = basic[0].magnifyTest; }
                if (basic.ContainsKey(1)) { plot.FormatNumShearForce = basic[1].numberDigit; plot.ShearForceRatio = basic[1].magnifyTest; }
                if (basic.ContainsKey(2)) { plot.FormatNumAxisForce = basic[2].numberDigit; plot.AxisForceRatio = basic[2].magnifyTest; }
                if (basic.ContainsKey(3)) { plot.FormatNumDisplacement = basic[3].numberDigit; plot.DisplacementRatio = basic[3].magnifyTest; }
                if (basic.ContainsKey(4)) { plot.FormatNumReaction = basic[4].numberDigit; }
                if (basic.ContainsKey(11)) { plot.FormatNumKenteizu = basic[11].numberDigit; }
                // Echoes the chosen types, load cases and areas, for example "print N, M / 長期 /
                // Y:Y1".
                Console.WriteLine((preview ? "preview " : "print ") + string.Join(", ", plot.PrintTypes) + " / "
                    + string.Join(", ", plot.PrintForce) + " / " + string.Join(", ", items.Select(a => a.Type + ":" + a.Name)));
                if (preview)
                {
                    plot.PrintPreview();
                }
                else
                {
                    plot.Print();
                }
            }
            // Only a failed import yields false; once the import succeeds the method returns true
            // after printing or preview, and Plot's exceptions pass up uncaught.
            return true;
        }

        /// <summary>
        /// Calls the XSectionMainInterface methods named (several joined by '+', in turn on the one
        /// instance a host holds, whose settings stay held between the calls) with the model's full
        /// path and a window handle of zero; the argument is S or W for ExecXSectionSolver,
        /// "readonly" for ShowMemberForm and ShowTrussForm, the new .dat path for
        /// RenameSaveMR_inputFile. Prints each method's result.
        /// </summary>
        public static bool XSection(string methods, string datPath, string argument)
        {
            // The .dat path is made absolute once and the same string is given to every method.
            string dat = Path.GetFullPath(datPath);
            var xsection = new XSectionMainInterface();
            bool ok = true;
            // Splitting on '+' keeps the given order; an empty piece, as in "A++B", matches no
            // case and ends the run as an unknown method.
            foreach (string method in methods.Split('+'))
            {
                bool result;
                switch (method)
                {
                    case "ShowSectionCalcSettingForm": result = xsection.ShowSectionCalcSettingForm(dat); break;
                    case "ShowMaterialSettingForm": result = xsection.ShowMaterialSettingForm(dat); break;
                    case "ShowSectionDataForm": result = xsection.ShowSectionDataForm(dat); break;
                    case "ShowSingleElementForm": result = xsection.ShowSingleElementForm(dat); break;
                    // Only an argument of exactly "readonly" opens the form read-only; null or any
                    // other text gives false.
                    case "ShowMemberForm": result = xsection.ShowMemberForm(dat, argument == "readonly"); break;
                    case "ShowTrussForm": result = xsection.ShowTrussForm(dat, argument == "readonly"); break;
                    case "ShowSectionCalcResultForm": result = xsection.ShowSectionCalcResultForm(dat); break;
                    case "ExecXSectionSolver":
                        // A null argument becomes an empty string; Enum.Parse throws on it, as on
                        // any name outside XSectionType, and the exception leaves Main uncaught.
                        result = xsection.ExecXSectionSolver(dat, (XSectionType)Enum.Parse(typeof(XSectionType), argument ?? ""), IntPtr.Zero);
                        break;
                    case "DeleteXSectionDataFile": result = xsection.DeleteXSectionDataFile(dat); break;
                    // SaveMR_inputFile returns nothing, so it prints "done" and continues without
                    // touching ok.
                    case "SaveMR_inputFile":
                        xsection.SaveMR_inputFile();
                        Console.WriteLine(method + " done");
                        continue;
                    // A null argument becomes an empty path, on which Path.GetFullPath throws.
                    case "RenameSaveMR_inputFile": result = xsection.RenameSaveMR_inputFile(Path.GetFullPath(argument ?? "")); break;
                    case "ReloadDatFileAndMR_input": result = xsection.ReloadDatFileAndMR_input(dat); break;
                    // An unknown name returns false at once; methods already called keep their
                    // effects and printed results.
                    default:
                        Console.Error.WriteLine("unknown method " + method);
                        return false;
                }
                Console.WriteLine(method + " " + result);
                // One false result makes the whole run false, yet later methods still run; for
                // example "A+B" with A false and B true returns false after calling both.
                ok &= result;
            }
            return ok;
        }

        /// <summary>
        /// Writes a count summary of what NrPost holds after an import: the axes, nodes and
        /// elements, the load case names, and for each result table the number of entries per load
        /// case.
        /// </summary>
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
            // Check ratios print one line per type key found in MValues and then in QValues; no
            // keys print no lines.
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
            // A null table prints "none" and an empty one an empty string; otherwise {1: 3
            // entries, 2: 5 entries} gives "1:3, 2:5".
            return byCase == null ? "none" : string.Join(", ", byCase.Select(p => p.Key + ":" + p.Value.Count));
        }
    }
}
