using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace AutoNotifier
{
    /// <summary>
    /// Source generator that expands the fields of each auto-notifier into notifying properties.
    /// </summary>
    [Generator]
    public class AutoNotifierGenerator : IIncrementalGenerator
    {
        /// <summary>
        /// Registers the generation over the whole compilation.
        /// </summary>
        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            context.RegisterSourceOutput(context.CompilationProvider, (output, compilation) =>
            {
                foreach (var type in compilation.GetSymbolsWithName(n => true, SymbolFilter.Type).OfType<INamedTypeSymbol>()
                    .Where(t => t.Interfaces.Any(i => i.ToDisplayString() == "AutoNotifier.IAutoNotifier")))
                {
                    var code = "namespace " + type.ContainingNamespace + " { partial class " + type.Name + " {\n"
                        + "public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;\n"
                        + "public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name)); }\n";
                    foreach (var field in type.GetMembers().OfType<IFieldSymbol>().Where(f => !f.IsStatic && !f.IsReadOnly && f.CanBeReferencedByName))
                    {
                        var trimmed = field.Name.TrimStart('_');
                        var property = char.ToUpper(trimmed[0]) + trimmed.Substring(1);
                        // The compiler leaves attributes aimed at the property out of the field's metadata, so they are read from its syntax.
                        var attributes = ((FieldDeclarationSyntax)field.DeclaringSyntaxReferences[0].GetSyntax().Parent.Parent).AttributeLists
                            .Where(l => l.Target?.Identifier.Text == "property").SelectMany(l => l.Attributes);
                        var changed = attributes.FirstOrDefault(a => a.Name.ToString().Contains("AutoNotifierChanged"));
                        if (!attributes.Any(a => a.Name.ToString().Contains("AutoNotifierIgnore")))
                        {
                            code += "public " + field.Type + " " + property + " { get { return " + field.Name + "; } set { if (System.Collections.Generic.EqualityComparer<"
                                + field.Type + ">.Default.Equals(" + field.Name + ", value)) return; " + field.Name + " = value; OnPropertyChanged(); "
                                + (changed == null ? "" : compilation.GetSemanticModel(changed.SyntaxTree).GetConstantValue(changed.ArgumentList.Arguments[0].Expression).Value + "(); ") + "} }\n";
                        }
                    }
                    output.AddSource(type + ".g.cs", code + "} }\n");
                }
            });
        }
    }
}
