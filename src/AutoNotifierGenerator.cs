/*
 * Adds, for each compiled type that itself lists an interface named IAutoNotifier, a partial class
 * part with a PropertyChanged event, an OnPropertyChanged raiser and code that Expand builds for
 * each member. Expand turns writable fields into notifying properties and sends attributed fields
 * and methods to Command, which writes a lazily created AutoCommand property. This output is
 * rebuilt whenever the compilation changes.
 */
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace AutoNotifier
{
    /// <summary>Expands the fields and command methods of each auto-notifier.</summary>
    [Generator]
    public class AutoNotifierGenerator : IIncrementalGenerator
    {
        /// <summary>Registers the generation.</summary>
        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            context.RegisterSourceOutput(context.CompilationProvider, (output, compilation) =>
            {
                // Only directly declared interfaces count, so a type that inherits IAutoNotifier
                // through a base class is skipped.
                foreach (var type in compilation.GetSymbolsWithName(n => true, SymbolFilter.Type).OfType<INamedTypeSymbol>().Where(t => t.Interfaces.Any(i => i.Name == "IAutoNotifier")))
                {
                    output.AddSource(type + ".g.cs", "namespace " + type.ContainingNamespace + " { partial class " + type.Name + " {\npublic event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;\n"
                        + "public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name)); }\n"
                        + string.Concat(type.GetMembers().Select(member => Expand(member, compilation))) + "} }\n");
                }
            });
        }

        static string Expand(ISymbol member, Compilation compilation)
        {
            var field = member as IFieldSymbol;
            var trimmed = member.Name.TrimStart('_');
            // So _limit becomes Limit, and a method such as Increment becomes IncrementCommand.
            var property = field == null ? member.Name + "Command" : char.ToUpper(trimmed[0]) + trimmed.Substring(1);
            var names = member.GetAttributes().FirstOrDefault(a => a.AttributeClass.Name == (field == null ? "AutoNotifierCommandAttribute" : "AutoCommandAttribute"))?.ConstructorArguments.Select(c => c.Value).ToList();
            if (field == null || field.IsStatic || field.IsReadOnly || !field.CanBeReferencedByName)
            {
                // A method marked AutoNotifierCommand gets a backing field and a command property,
                // checked by the attribute's first argument and run without a lock; anything else
                // reaching here, such as readonly _gate, yields nothing.
                return field != null || names == null ? "" : "AutoNotifier.AutoCommand _" + property + ";\n" + Command("AutoNotifier.AutoCommand", "_" + property, property, member.Name, names.FirstOrDefault(), null);
            }
            if (names != null)
            {
                // The arguments are the action, the check and the lock object, in that order, so
                // _resetCommand gives ResetCommand, which runs Reset inside lock (_gate) with
                // CanReset as its check.
                return Command(field.Type, field.Name, property, names[0], names[1], names[2]);
            }
            // Attributes aimed at the property are not in the field's metadata, so its syntax is read.
            var attributes = field.DeclaringSyntaxReferences[0].GetSyntax().Parent.Parent.DescendantNodes().OfType<AttributeSyntax>();
            // The AutoNotifierChanged argument is evaluated as a constant and called after
            // OnPropertyChanged, so Limit notifies before LimitChanged runs.
            var changed = attributes.FirstOrDefault(a => a.Name.ToString().Contains("AutoNotifierChanged"));
            return attributes.Any(a => a.Name.ToString().Contains("AutoNotifierIgnore")) ? "" : string.Format(
                "public {0} {1} {{ get {{ return {2}; }} set {{ if (System.Collections.Generic.EqualityComparer<{0}>.Default.Equals({2}, value)) return; {2} = value; OnPropertyChanged(); {3}}} }}\n",
                field.Type, property, field.Name, changed == null ? "" : compilation.GetSemanticModel(changed.SyntaxTree).GetConstantValue(changed.ArgumentList.Arguments[0].Expression).Value + "(); ");
        }

        static string Command(object type, string field, string property, object execute, object check, object gate)
        {
            // The command is made on first read and then reused, so it subscribes to the owner's
            // PropertyChanged only once.
            return string.Format("public {0} {1} {{ get {{ return {2} ?? ({2} = new AutoNotifier.AutoCommand(this, () => {{ {3}{{ {4}}} }}, {5})); }} }}\n",
                type, property, field, gate == null ? "" : "lock (" + gate + ") ", execute == null ? "" : execute + "(); ", check ?? "null");
        }
    }
}
