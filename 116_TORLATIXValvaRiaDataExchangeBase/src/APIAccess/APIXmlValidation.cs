/*
 * Loads a schema file into a validator and runs XML files through it once the ValvaRia API
 * environment is set up. Each public path reaches EnsureEnvironmentIsReady, which subscribes an
 * APILoggerAdapter and registers the translation delegates whenever the environment is not yet
 * ready. The adapter routes the API's log calls to this program's Logger, using one ILogger per
 * class name. Those loggers are cached in a static dictionary that every adapter shares. The
 * path-based TryValidate is GetSchemaValidator followed by the validator overload, so a loaded
 * schema can also be reused for many XML files.
 */
using System.Collections.Generic;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations;
using ValvaRia.API.Validations.Schema;

namespace TORLATIX.ValvaRia.DataExchange.Base.APIAccess
{
    /// <summary>
    /// Implements the API's logger interface by passing each level-specific call, unchanged, to the
    /// ILogger cached for the given class name.
    /// </summary>
    internal class APILoggerAdapter : IAPILogger
    {
        /// <summary>
        /// Static and keyed only by class name, so the component of whichever adapter first logs
        /// under a class name stays bound to that name for every adapter.
        /// </summary>
        private static readonly Dictionary<string, ILogger> _classLoggers = new Dictionary<string, ILogger>();

        public APILoggerAdapter(VXComponent component)
        {
            Component = component;
        }

        private static ILogger GetClassLogger(string className, VXComponent component)
        {
            if (!_classLoggers.TryGetValue(className, out var logger))
            {
                logger = Logger.Get(className, component);
                _classLoggers.Add(className, logger);
            }

            return logger;
        }

        public VXComponent Component { get; }

        public void Debug(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component)
                .Debug(format, args);
        }

        public void Debug(string className, string content)
        {
            GetClassLogger(className, Component)
                .Debug(content);
        }

        public void Error(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component)
                .Error(format, args);
        }

        public void Error(string className, string content)
        {
            GetClassLogger(className, Component)
                .Error(content);
        }

        public void Exception(string className, System.Exception ex, string comment = "")
        {
            GetClassLogger(className, Component)
                .Exception(ex, comment);
        }

        public void Info(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component)
                .Info(format, args);
        }

        public void Info(string className, string content)
        {
            GetClassLogger(className, Component)
                .Info(content);
        }

        public void Trace(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component)
                .Trace(format, args);
        }

        public void Trace(string className, string content)
        {
            GetClassLogger(className, Component)
                .Trace(content);
        }

        public void Warning(string className, string format, params object[] args)
        {
            GetClassLogger(className, Component)
                .Warning(format, args);
        }

        public void Warning(string className, string content)
        {
            GetClassLogger(className, Component)
                .Warning(content);
        }
    }

    public class APIXmlValidation
    {
        /// <summary>
        /// Built with VXComponent.DataBase, so it is this component that new class loggers created
        /// for API log calls are tied to.
        /// </summary>
        private static readonly APILoggerAdapter _apiValidationLogger = new APILoggerAdapter(VXComponent.DataBase);

        /// <summary>
        /// Runs the setup whenever the first check fails, then checks again; false means the setup
        /// was not enough, and every caller then returns without validating.
        /// </summary>
        private static bool EnsureEnvironmentIsReady()
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out _))
            {
                APILogProvider.Instance.Subscribe(_apiValidationLogger);
                ValvaRiaAPIShared.SetVXV1TranslationBridge(Translation.Txt, Translation.Msg, Translation.Tip);
            }

            return ValvaRiaAPIShared.IsEnvironmentReady(out _);
        }

        /// <summary>
        /// Gives false and a null result when the schema cannot be loaded; otherwise gives the
        /// outcome of the validator overload.
        /// </summary>
        public static bool TryValidate(string xmlFile, string schemaFile, out SchemaValidationResult validationResult)
        {
            validationResult = null;
            var result = false;

            var validator = GetSchemaValidator<SchemaValidator>(schemaFile);

            if (null != validator)
            {
                //validate the xml using this validator
                result = TryValidate(validator, xmlFile, out validationResult);
            }

            return result;
        }
        /// <summary>
        /// Returns null when the environment is not ready, the schema file does not exist, or the
        /// API reports a failure creating the validator.
        /// </summary>
        public static T GetSchemaValidator<T>(string schemaFile)
            where T : SchemaValidator, new()
        {
            T schemaValidator = null;

            if (EnsureEnvironmentIsReady())
            {
                if (File.Exists(schemaFile))
                {
                    using (var fileStream = File.OpenRead(schemaFile))
                    {
                        //create the validator out of the schema
                        if (MeltaVo.NewSchemaValidator<T>(fileStream).IsSuccess(out var validator))
                        {
                            schemaValidator = validator;
                        }
                        fileStream.Close();
                    }
                }
            }
            return schemaValidator;
        }
        /// <summary>
        /// Gives true only when the API reports the validation run as a success; validationResult
        /// stays null on the early exits and otherwise holds what IsSuccess hands back.
        /// </summary>
        public static bool TryValidate(SchemaValidator validator, string xmlFile, out SchemaValidationResult validationResult)
        {
            validationResult = null;
            var result = false;

            if (EnsureEnvironmentIsReady())
            {
                if (null == validator) return false;
                if (File.Exists(xmlFile))
                {
                    using (var fileStream = File.OpenRead(xmlFile))
                    {
                        if (validator.Validate(fileStream, xmlFile).IsSuccess(out validationResult))
                        {
                            result = true;
                        }
                        fileStream.Close();
                    }
                }
            }
            return result;
        }
    }
}
