// Stands in for the Windows Phone SDK's XAML build step: for each .xaml it writes the generated
// half of the partial class, a field for each x:Name and InitializeComponent().
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlGenerator
{
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(file => file.Path.EndsWith(".xaml"))
                .Combine(context.CompilationProvider.Select((compilation, _) => compilation.AssemblyName));
            context.RegisterSourceOutput(files, (output, pair) =>
            {
                // Only the file name is kept, so the component path drops any folders the .xaml
                // sits in; the SDK's generated path keeps them, relative to the project.
                string file = Path.GetFileName(pair.Left.Path);
                XElement root = XElement.Parse(pair.Left.GetText().ToString());
                string cls = (string)root.Attribute(x + "Class");
                var named = root.Descendants().Where(e => e.Attribute(x + "Name") != null)
                    .Select(e => new { Name = (string)e.Attribute(x + "Name"), Type = TypeName(e.Name) }).ToList();

                var code = new StringBuilder();
                code.AppendLine("namespace " + cls.Substring(0, cls.LastIndexOf('.')));
                code.AppendLine("{");
                code.AppendLine("    public partial class " + cls.Substring(cls.LastIndexOf('.') + 1));
                code.AppendLine("    {");
                foreach (var e in named)
                    code.AppendLine("        internal " + e.Type + " " + e.Name + ";");
                code.AppendLine("        private bool _contentLoaded;");
                code.AppendLine("        public void InitializeComponent()");
                code.AppendLine("        {");
                code.AppendLine("            if (_contentLoaded)");
                code.AppendLine("                return;");
                code.AppendLine("            _contentLoaded = true;");
                code.AppendLine("            System.Windows.Application.LoadComponent(this, new System.Uri(\"/" + pair.Right + ";component/" + file + "\", System.UriKind.Relative));");
                foreach (var e in named)
                    code.AppendLine("            this." + e.Name + " = (" + e.Type + ")this.FindName(\"" + e.Name + "\");");
                code.AppendLine("        }");
                code.AppendLine("    }");
                code.AppendLine("}");
                output.AddSource(file + ".g.cs", code.ToString());
            });
        }

        // The presentation namespace holds System.Windows.Controls; a clr-namespace names its own.
        static string TypeName(XName name)
        {
            string ns = name.NamespaceName.StartsWith("clr-namespace:")
                ? name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0]
                : "System.Windows.Controls";
            return ns + "." + name.LocalName;
        }
    }
}
