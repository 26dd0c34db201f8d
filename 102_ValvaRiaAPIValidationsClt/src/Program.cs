/*
 * Entry point. It registers the console logger and the translation bridge, then builds an
 * evaluator over CommandLineFeatures. It then prints help, logs a parse error, or invokes the
 * chosen command. Output switches are applied before the call, and a bool result exits with 0 or
 * -1.
 */
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.CommandLineSwitch;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Validations.Clt;

internal class Program
{
    private static void Main(string[] args)
    {
        APILogProvider.Instance.Subscribe(new CltLogger());
        ValvaRiaAPIShared.SetVXV1TranslationBridge();

        var cmdLineParser = new CmdLineEvaluator()
            .WithType<CommandLineFeatures>();

        if(cmdLineParser.Evaluate(args, out var displayHelpText, out var errorText))
        {
            if (displayHelpText)
            {
                APILogProvider.Instance.Info(nameof(Program), cmdLineParser.GenerateHelpText());
                return;
            }

            CltOutput.Silent = cmdLineParser.Silent;
            CltOutput.OutputFile = cmdLineParser.OutputFile;
            CltLogger.VerboseLevel = cmdLineParser.VerboseLevel;

            // Passing null as the target works because the command methods are static; an int
            // result becomes the exit code directly.
            var methodResult = cmdLineParser.MethodToExecute.Invoke(null, cmdLineParser.MethodTypedArguments);

            if (methodResult is bool boolResult)
            {
                Environment.Exit(boolResult ? 0 : -1);
            }
            else if (methodResult is int intResult)
            {
                Environment.Exit(intResult);
            }
        }
        else
        {
            APILogProvider.Instance.Error(nameof(Program), "Call failed with message: " + errorText!);
        }
    }
}
