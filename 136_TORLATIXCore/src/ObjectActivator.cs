using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace TORLATIX.Core
{
    /// <summary>
    /// Builds compiled constructor delegates so repeated object creation avoids reflection's
    /// per-call cost.
    /// </summary>
    public static class ObjectActivator
    {
        #region activate from anoounimous function
        /// <summary>
        /// The returned delegate takes one object array; each element is cast to the matching
        /// constructor parameter type, so a wrong count or type fails when the delegate is called,
        /// not here.
        /// </summary>
        public static ObjectActivator<T> GetActivator<T>(ConstructorInfo ctor)
        {
            Type type = ctor.DeclaringType;
            ParameterInfo[] paramsInfo = ctor.GetParameters();

            //create a single param of type object[]
            ParameterExpression param =
                Expression.Parameter(typeof(object[]), "args");

            Expression[] argsExp =
                new Expression[paramsInfo.Length];

            //pick each arg from the params array 
            //and create a typed expression of them
            for (int i = 0; i < paramsInfo.Length; i++)
            {
                // The index is baked in as a constant, so slot i of the array always feeds
                // parameter i.
                Expression index = Expression.Constant(i);
                Type paramType = paramsInfo[i].ParameterType;

                Expression paramAccessorExp =
                    Expression.ArrayIndex(param, index);

                // Convert unboxes value types and casts reference types; a null element for a
                // value-type parameter throws when the delegate runs.
                Expression paramCastExp =
                    Expression.Convert(paramAccessorExp, paramType);

                argsExp[i] = paramCastExp;
            }

            //make a NewExpression that calls the
            //ctor with the args we just created
            NewExpression newExp = Expression.New(ctor, argsExp);

            //create a lambda with the New
            //Expression as body and our param object[] as arg
            LambdaExpression lambda =
                Expression.Lambda(typeof(ObjectActivator<T>), newExp, param);

            //compile it
            ObjectActivator<T> compiled = (ObjectActivator<T>)lambda.Compile();
            return compiled;
        }

        #endregion
        #region not thread safe - use it outside loop
        /// <summary>
        /// Create an instance creator to be use.
        /// </summary>
        /// <typeparam name="T">Class type to create</typeparam>
        /// <param name="paramTypes">Params types to check specific constructors</param>
        /// <returns>The class creator</returns>
        public static ObjectActivator<T> GetActivator<T>(params Type[] paramTypes)
        {
            ObjectActivator<T> creater = null;
            // Filtering by count first means paramInfos below always has at least
            // paramTypes.Length entries.
            int paramCount = paramTypes.Length;
            //Get constructors with param count.
            ConstructorInfo[] constructors = typeof(T)
                                                .GetConstructors()
                                                .Where(t => t.GetParameters().Length == paramCount)
                                                .ToArray();
            //find the constructor by params types
            foreach (ConstructorInfo constructInfo in constructors)
            {
                bool match = true;
                ParameterInfo[] paramInfos = constructInfo.GetParameters();
                for (int i = 0; i < paramTypes.Length; i++)
                {
                    if (paramInfos[i].ParameterType != paramTypes[i])
                    {
                        match = false;
                        break;
                    }
                }

                if (match == true)
                {
                    // The first matching constructor wins; compiling is costly, so keep the result
                    // instead of calling this per item.
                    creater = GetActivator<T>(constructInfo);
                    break;
                }

            }
            return creater;
        }
        #endregion
    }

}
