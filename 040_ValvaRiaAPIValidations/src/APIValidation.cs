using System;
using System.Collections.Generic;

using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Validations
{
    /// <summary>
    /// Base holding the ordered list of validation methods; the order of registration is the order
    /// of execution.
    /// </summary>
    public abstract class APIValidation
    {
        public IReadOnlyList<IAPIValidationMethod> ValidationMethods
            => _validationMethods.AsReadOnly();

        /// <summary>
        /// Internal so the generic With can append; callers outside only see the read-only view.
        /// </summary>
        internal readonly List<IAPIValidationMethod> _validationMethods = new List<IAPIValidationMethod>();
    }

    public class APIValidation<T> : APIValidation
    {
        /// <summary>
        /// Fluent registration: returns the same instance, so chained calls build one sequence in
        /// order.
        /// </summary>
        public APIValidation<T> With(IAPIValidationMethod validationMethod)
        {
            _validationMethods.Add(validationMethod);
            return this;
        }

        /// <summary>
        /// Runs every registered method in order against one context. Returns success even when
        /// methods report failure; only a thrown exception yields a failed call result, carrying
        /// the partial results gathered so far.
        /// </summary>
        internal APICallResult<ValidationResult> Execute(APIValidationContext validationContext)
        {
            if (validationContext is null)
            {
                return new APICallResult<ValidationResult>(false, ValvaRiaAPIException.New(new ArgumentNullException(nameof(validationContext))));
            }

            // Please set as class type 
            string METHOD_NAME = this.GetType().Name + "." + nameof(Execute);



            ValidationResult validationResult = new ValidationResult();

            // Once set, every later method is recorded with HasExecuted false instead of being
            // run, so SuccessfullyExecuted turns false.
            bool skipAllValidByDefaultandExplicitlyBreakExecution = false;
            for (int i = 0; i < _validationMethods.Count; i++)
            {
                IAPIValidationMethod validationMethod = _validationMethods[i];


                // Either if a validation method sets a break and we find no option to otherwise continue it, we would 
                // end up executing the execution sequence all until final validation would be executed as successfull 
                // event though this is not what we want when "Skip" statement at one of these validation method occurs.
                // 
                // --> To make this fact "Skip" to have a real break behaviour we need to skip those executions by default
                // having a new class field variable active with a known best value for a fail execution if 
                // there is not explicit one set.
                //
                // as we need more stability here to make API handy and be able to have assurances to cache information we 
                // catch and prevent this behaviour here in general as API developer with an API trigger for that what we 
                // need to follow now is to implement explicit skip instructions always via SKIP in validation methods
                // whenever possible
                if (skipAllValidByDefaultandExplicitlyBreakExecution)
                {
                    // The method is still recorded, so the result keeps one entry per registered
                    // method.
                    validationResult.AddMethodResult(validationMethod, new ValidationMethodResult() { HasExecuted = false });
                    continue;
                }

                try
                {
                    var result = validationMethod.Execute(validationContext);
                    // Every result is added; after a failed but not aborted one the loop goes on
                    // with the next method.
                    bool isSuccess = result.IsSuccess(out ValidationMethodResult methodResult);
                    validationResult.AddMethodResult(validationMethod, methodResult);
                    if (!isSuccess && methodResult.IsAborted)
                    {
                        string VAL_ABORT = ValvaRiaAPIShared.Translation.Msg(METHOD_NAME, "ExecutionSequenceAborted", "The execution sequence was automatically aborted due to a break was transmitted from the last method {0}", validationMethod);
                        APILogProvider.Instance.Warning(METHOD_NAME, VAL_ABORT);
                        validationContext.Result.Warnings.Add(VAL_ABORT);


                        // With using { break; } the break instruction would just break the "for" loop and continue with 
                        // the return value from validationResult.AddMethodResult(validationMethod, methodResult).IsSuccess() but 
                        // we need with the usage of "aborted" result to break down execution sequence and even return
                        // a resulting break value different to that from "isSuccess()" --> that's why we need this
                        // setting a false from here instead of just calling break here.
                        skipAllValidByDefaultandExplicitlyBreakExecution = true;
                    }
                }
                catch (Exception exc)
                {
                    // Stops at the first exception; methods after this one get no entry at all.
                    return new APICallResult<ValidationResult>(false, ValvaRiaAPIException.New(exc), validationResult);
                }
            }

            return new APICallResult<ValidationResult>(true, validationResult);
        }
    }
}
