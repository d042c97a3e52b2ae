/*
 * Answers repository interfaces through DynamicProxy: On maps a method name to a function of the
 * call's arguments, As builds the proxy, and Intercept logs and answers every call.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;

namespace Pridemex.Tests.Portal
{
    /// <summary>
    /// Answers the methods of a contract interface by name and records every call with its
    /// arguments; unanswered methods return the default of their type.
    /// </summary>
    internal class Fake : IInterceptor
    {
        /// <summary>
        /// One generator is shared by all fakes, so the proxy type built for an interface is
        /// reused.
        /// </summary>
        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();

        public List<Tuple<string, object[]>> Calls { get; } = new List<Tuple<string, object[]>>();

        public Fake On(string method, Func<object[], object> answer)
        {
            // Answers are keyed by name alone, so overloads share one answer and a later On for
            // the same name replaces the earlier one.
            _answers[method] = answer;
            return this;
        }

        public T As<T>() where T : class
        {
            return Generator.CreateInterfaceProxyWithoutTarget<T>(this);
        }

        public void Intercept(IInvocation invocation)
        {
            Calls.Add(Tuple.Create(invocation.Method.Name, invocation.Arguments));
            Func<object[], object> answer;
            var type = invocation.Method.ReturnType;
            if (_answers.TryGetValue(invocation.Method.Name, out answer))
                invocation.ReturnValue = answer(invocation.Arguments);
            else if (type.IsValueType && type != typeof(void))
                invocation.ReturnValue = Activator.CreateInstance(type);
        }
    }
}
