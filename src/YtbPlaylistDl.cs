/*
 * Hooks assembly and type resolution for the current AppDomain so that requests are answered from
 * an assembly carried as an embedded resource. The resource is named after the executing
 * assembly's simple name. The static constructor registers the handlers and then loads that
 * assembly by name. A separate static class holds a playlist list, a current user and a secret for
 * the whole process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace App.Holders
{
    /// <summary>
    /// The constructor discards its argument, so the attribute carries no data.
    /// </summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(String str)
        {
        }
    }

    sealed class AssemblyResolver
    {
        #region Initialization

        static readonly Assembly embeddedAssembly;

        /// <summary>
        /// The handlers are registered before embeddedAssembly is assigned. While it is still null,
        /// OnAssemblyResolve returns null.
        /// </summary>
        static AssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(OnTypeResolve);

            var assembly = Assembly.GetExecutingAssembly();

            var resourceName = GetResourceName(assembly);
            embeddedAssembly = Assembly.Load(resourceName);
        }

        /// <summary>
        /// The empty body means a call does nothing except make sure the static constructor has
        /// run.
        /// </summary>
        internal static void EnsureInitialized()
        {
        }

        #endregion

        #region Methods

        static Assembly OnTypeResolve(object sender, ResolveEventArgs e)
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            var resourceName = GetResourceName(executingAssembly);
            // A prefix match on the resource name decides the case. The resource stream is passed
            // through EncryptedResourceReader.ReadWithFallback, and the returned bytes are loaded
            // as an assembly on every matching request.
            if (e.Name.StartsWith(resourceName))
            {
                var stream = executingAssembly.GetManifestResourceStream(resourceName);

                var assemblyData = EncryptedResourceReader.ReadWithFallback(97L, stream);

                return Assembly.Load(assemblyData);
            }
            return null;
        }

        static String GetResourceName(Assembly assembly)
        {
            var assemblyName = assembly.FullName;
            var nameEnd = assemblyName.IndexOf(',');
            if (nameEnd >= 0)
                assemblyName = assemblyName.Substring(0, nameEnd);
            return assemblyName + '&';
        }

        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            // Answers with the embedded assembly when any of its manifest resource names begins
            // with the requested full name. Otherwise it returns null, and it also returns null
            // whenever no embedded assembly was loaded.
            if (embeddedAssembly != null)
            {
                foreach (var item in embeddedAssembly.GetManifestResourceNames())
                    if (item.StartsWith(e.Name))
                        return embeddedAssembly;

                return null;
            }
            return embeddedAssembly;
        }

        #endregion
    }

    /// <summary>
    /// Plain static fields shared by the whole process with no validation. Each value stays null
    /// until it is assigned.
    /// </summary>
    internal static class UserSettings
    {
        static List<String> playLists;
        internal static List<String> PlayLists
        {
            get
            {
                return playLists;
            }
            set
            {
                playLists = value;
            }
        }

        static String currentUser;
        internal static String CurrentUser
        {
            get
            {
                return currentUser;
            }
            set
            {
                currentUser = value;
            }
        }

        static String currentSecret;
        internal static String CurrentSecret
        {
            get
            {
                return currentSecret;
            }
            set
            {
                currentSecret = value;
            }
        }
    }
}
