/*
 * Checks that DesignProviderTransport passes each IDesignProvider method on to the provider it
 * wraps. A RealProxy acts as that provider and records the method, the arguments and the answer of
 * each call. The test invokes every ordinary interface method on the transport by reflection and
 * compares what arrived with what came back, after checking that the engine string given to the
 * constructor is exposed.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Cydemex.TalroZa.Utdata.Common;
using Xunit;

namespace Utdata.Common.Tests
{
    public class TransportTests
    {
        /// <summary>
        /// A provider that records each call it gets and answers with a new value of the return type.
        /// </summary>
        class RecordingProvider : RealProxy
        {
            /// <summary>
            /// These fields hold only the latest call; each Invoke overwrites them, so the test
            /// reads them right after each invocation.
            /// </summary>
            public MethodBase Method;
            public object[] Args;
            public object Result;

            public RecordingProvider() : base(typeof(IDesignProvider)) { }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Method = call.MethodBase;
                Args = call.Args;
                // The answer is built from the declared return type so that any interface method
                // can be served, and it is kept so the test can compare it with what the transport
                // returns.
                Result = Sample(((MethodInfo)call.MethodBase).ReturnType);
                // Passing null out-arguments with a count of 0 hands Result back to the caller of
                // the transparent proxy as the method's return value.
                return new ReturnMessage(Result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Makes a value of type t: a fresh Guid string, true, 7, a two-element array, the last
        /// declared enum member, a plain object, or a default-constructed instance.
        /// </summary>
        static object Sample(Type t)
        {
            if (t == typeof(void)) return null;
            if (t == typeof(string)) return Guid.NewGuid().ToString();
            if (t == typeof(bool)) return true;
            if (t == typeof(int)) return 7;
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 2);
            if (t.IsEnum) return Enum.GetValues(t).GetValue(Enum.GetValues(t).Length - 1);
            if (t == typeof(object)) return new object();
            return Activator.CreateInstance(t);
        }

        [Fact]
        public void EveryCallReachesTheProviderWithItsArgumentsAndResult()
        {
            RecordingProvider recorder = new RecordingProvider();
            DesignProviderTransport transport = new DesignProviderTransport((IDesignProvider)recorder.GetTransparentProxy(), "motor");
            Assert.Equal("motor", transport.EngineGUID);

            foreach (MethodInfo method in typeof(IDesignProvider).GetMethods())
            {
                // Property accessors and other special-name methods are skipped, so only ordinary
                // methods are invoked.
                if (method.IsSpecialName)
                    continue;
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = new object[parameters.Length];
                for (int i = 0; i < args.Length; i++)
                    args[i] = parameters[i].ParameterType == typeof(udSQLArgument[]) ? new udSQLArgument[0] : Sample(parameters[i].ParameterType);

                object result = method.Invoke(transport, args);
                Assert.Equal(method.Name, recorder.Method.Name);
                // Assert.Equal on arrays compares element by element, so the same values must
                // arrive in the same order.
                Assert.Equal(args, recorder.Args);
                Assert.Equal(recorder.Result, result);
            }
        }
    }
}
