// Stand-in for Word's program (WINWORD.EXE): WordHost.exe [<add-in assembly>] [<document>]
// Makes Word's Application (the object-model stand-in), loads the add-in module that carries
// [ProgId("IxvoTro.AddinModule")] from the assembly and hands it the Application (HostConnect), then opens the
// document (.docx or .txt; a new blank one when none is named) in a window built like Word's. When the last
// window closes Word quits (Application.Quit), the module is disconnected (HostDisconnect) and the program ends.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObroVik.MSO;
using Word = Microsoft.Office.Interop.Word;

// the start's test drives the host as Main does
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IxvoTro.Start.Tests")]

namespace WordHost
{
    internal static class Program
    {
        internal const string AddinProgId = "IxvoTro.AddinModule";
        private const string ConfiguredMark = "WordHost.AddinConfiguration";

        [STAThread]
        private static int Main(string[] args)
        {
            string assemblyPath = null, documentPath = null;
            foreach (var arg in args)
            {
                string ext = Path.GetExtension(arg).ToLowerInvariant();
                if (ext == ".dll" || ext == ".exe") assemblyPath = arg;
                else documentPath = arg;
            }
            // the add-in reads its settings from its own .config file, as under Office: the host runs again in an
            // application domain whose configuration file is the add-in's
            if (assemblyPath != null && File.Exists(assemblyPath + ".config") && AppDomain.CurrentDomain.GetData(ConfiguredMark) == null)
            {
                var setup = new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = Path.GetFullPath(assemblyPath + ".config")
                };
                var domain = AppDomain.CreateDomain("WordHost add-in", null, setup);
                domain.SetData(ConfiguredMark, true);
                return domain.ExecuteAssembly(typeof(Program).Assembly.Location, args);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (documentPath != null && !File.Exists(documentPath))
            {
                Console.Error.WriteLine("WordHost: no such document: " + documentPath);
                return 2;
            }

            var word = new Word.Application { Visible = true };
            var host = new Host(word);
            if (assemblyPath != null) host.LoadAddin(assemblyPath);

            if (documentPath != null) word.Documents.Open(documentPath);
            else word.Documents.Add();

            Application.Run(host);
            return 0;
        }
    }

    /// <summary>Keeps one DocumentForm per open document and the add-in module; ends the program with the last window.</summary>
    internal sealed class Host : ApplicationContext
    {
        private readonly Word.Application word;
        internal OBDELIXAddinModule Module { get; private set; }

        internal Host(Word.Application word)
        {
            this.word = word;
            // the host hears of new documents before the add-in does (it subscribes first), so the window
            // exists when the add-in's handlers look for it
            word.DocumentOpen += Show;
            word.NewDocument += Show;
            word.WindowActivate += (doc, window) => FormOf(doc)?.BringForward();
        }

        internal void LoadAddin(string path)
        {
            try
            {
                path = Path.GetFullPath(path);
                string folder = Path.GetDirectoryName(path);
                // as Office does for an add-in: the assemblies beside it (its .config file is set in Main)
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                {
                    string candidate = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                    return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
                };
                var assembly = Assembly.LoadFrom(path);
                Type type = assembly.GetTypes().FirstOrDefault(t =>
                    ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute)))?.Value == Program.AddinProgId);
                if (type == null)
                {
                    Console.Error.WriteLine("WordHost: no class with ProgId " + Program.AddinProgId + " in " + path);
                    return;
                }
                Module = (OBDELIXAddinModule)Activator.CreateInstance(type);
                Module.HostConnect(word);
            }
            catch (Exception e)
            {
                var inner = e is ReflectionTypeLoadException rtl ? string.Join(Environment.NewLine, rtl.LoaderExceptions.Select(x => x.Message)) : e.ToString();
                Console.Error.WriteLine("WordHost: the add-in could not be loaded (" + path + "); going on without it." + Environment.NewLine + inner);
                Module = null;
            }
        }

        private DocumentForm FormOf(Word.Document doc) =>
            Application.OpenForms.OfType<DocumentForm>().FirstOrDefault(f => f.Document == doc);

        private void Show(Word.Document doc)
        {
            var form = new DocumentForm(word, doc, Module);
            form.FormClosed += (s, e) =>
            {
                if (!Application.OpenForms.OfType<DocumentForm>().Any()) Shutdown();
            };
            form.Show();
        }

        private void Shutdown()
        {
            word.Quit();
            if (Module != null)
            {
                try { Module.HostDisconnect(); }
                catch (Exception e) { Console.Error.WriteLine("WordHost: the add-in failed on disconnect: " + e); }
                Module = null;
            }
            ExitThread();
        }
    }
}
