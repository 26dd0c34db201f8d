using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ValvaRia.API.Shared.CommandLineSwitch
{
    /// <summary>
    /// Reads a command line of the form "command -switch value ..." against the static methods
    /// marked with <see cref="CmdLineMethodAttribute"/> of the registered types, and gives the
    /// method to call with its typed arguments.
    /// </summary>
    public class CmdLineEvaluator
    {
        private static readonly string[] HelpSwitches = { "-h", "--help", "-?", "/?" };
        private const string SilentSwitch = "--silent";
        private const string OutputSwitch = "--output";
        private const string VerboseSwitch = "--verbose";

        private readonly List<Type> _types = new List<Type>();

        public bool Silent { get; private set; }
        public string OutputFile { get; private set; }
        public VerboseLevelType VerboseLevel { get; private set; } = VerboseLevelType.Info;
        public MethodInfo MethodToExecute { get; private set; }
        public object[] MethodTypedArguments { get; private set; }

        public CmdLineEvaluator WithType<T>()
        {
            _types.Add(typeof(T));
            return this;
        }

        private IEnumerable<MethodInfo> GetCommandMethods()
        {
            return _types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Where(m => m.GetCustomAttribute<CmdLineMethodAttribute>() != null);
        }

        /// <summary>
        /// Returns false with an error text when the command line cannot be resolved; with no
        /// arguments or a help switch it returns true and asks for the help text.
        /// </summary>
        public bool Evaluate(string[] args, out bool displayHelpText, out string errorText)
        {
            errorText = null;
            args = args ?? new string[0];
            displayHelpText = args.Length == 0 || args.Any(a => HelpSwitches.Contains(a, StringComparer.OrdinalIgnoreCase));
            if (displayHelpText)
                return true;

            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (Is(args[i], SilentSwitch))
                {
                    Silent = true;
                }
                else if (Is(args[i], OutputSwitch) || Is(args[i], VerboseSwitch))
                {
                    if (i + 1 >= args.Length)
                    {
                        errorText = $"Switch \"{args[i]}\" needs a value";
                        return false;
                    }
                    if (Is(args[i], OutputSwitch))
                    {
                        OutputFile = args[++i];
                    }
                    else if (Enum.TryParse(args[++i], true, out VerboseLevelType level) && Enum.IsDefined(typeof(VerboseLevelType), level))
                    {
                        VerboseLevel = level;
                    }
                    else
                    {
                        errorText = $"Verbose level \"{args[i]}\" is unknown, use one of [{string.Join(", ", Enum.GetNames(typeof(VerboseLevelType)))}]";
                        return false;
                    }
                }
                else
                {
                    rest.Add(args[i]);
                }
            }

            if (rest.Count == 0)
            {
                errorText = "No command given";
                return false;
            }

            var method = GetCommandMethods().FirstOrDefault(m => Is(rest[0], m.GetCustomAttribute<CmdLineMethodAttribute>().Name));
            if (method == null)
            {
                errorText = $"Unknown command \"{rest[0]}\"";
                return false;
            }

            var argumentAttributes = method.GetCustomAttributes<CmdLineMethodArgumentAttribute>().ToList();
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < rest.Count; i++)
            {
                var attribute = argumentAttributes.FirstOrDefault(a => a.Switches.Any(s => Is(rest[i], s)));
                if (attribute == null)
                {
                    errorText = $"Unknown switch \"{rest[i]}\" for command \"{rest[0]}\"";
                    return false;
                }
                if (i + 1 >= rest.Count)
                {
                    errorText = $"Switch \"{rest[i]}\" needs a value";
                    return false;
                }
                values[attribute.Name] = rest[++i];
            }

            var parameters = method.GetParameters();
            var typedArguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                var attribute = argumentAttributes.FirstOrDefault(a => Is(a.Name, parameter.Name));
                var switches = attribute == null ? parameter.Name : string.Join("|", attribute.Switches);
                if (!values.TryGetValue(parameter.Name, out var valueText))
                {
                    if (Nullable.GetUnderlyingType(parameter.ParameterType) == null && !parameter.HasDefaultValue)
                    {
                        errorText = $"Missing required argument \"{parameter.Name}\" ({switches})";
                        return false;
                    }
                    typedArguments[i] = parameter.HasDefaultValue ? parameter.DefaultValue : null;
                    continue;
                }
                if (!ValvaRiaAPITypeConversion.TryConvert(parameter.ParameterType, valueText, out typedArguments[i], true))
                {
                    errorText = $"Value \"{valueText}\" of {switches} is not valid for argument \"{parameter.Name}\"";
                    return false;
                }
            }

            MethodToExecute = method;
            MethodTypedArguments = typedArguments;
            return true;
        }

        public string GenerateHelpText()
        {
            var text = new StringBuilder();
            var exe = AppDomain.CurrentDomain.FriendlyName;
            text.AppendLine($"Usage: {exe} <command> <switches> [{SilentSwitch}] [{OutputSwitch} <file>] [{VerboseSwitch} <{string.Join("|", Enum.GetNames(typeof(VerboseLevelType)))}>]");
            text.AppendLine($"       {exe} {string.Join("|", HelpSwitches)}");
            text.AppendLine();
            text.AppendLine("Commands:");
            foreach (var method in GetCommandMethods())
            {
                var attribute = method.GetCustomAttribute<CmdLineMethodAttribute>();
                text.AppendLine($"  {attribute.Name}: {attribute.Description}");
                foreach (var argument in method.GetCustomAttributes<CmdLineMethodArgumentAttribute>())
                {
                    text.AppendLine($"    {string.Join("|", argument.Switches)} <{argument.Name}>  {argument.Description} (e.g. {argument.Sample})");
                }
                var result = method.GetCustomAttribute<CmdLineMethodResultAttribute>();
                if (result != null)
                    text.AppendLine($"    Result: {result.Description}");
            }
            return text.ToString();
        }

        private static bool Is(string text, string name)
        {
            return string.Equals(text, name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
