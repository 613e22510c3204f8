// Stands in for Rhino's start: loads the plug-in and runs the commands typed at its prompt.
using System;
using System.Reflection;
using Rhino.Commands;
using Rhino.Input;
using Rhino.PlugIns;

namespace Rhino
{
    public static class Program
    {
        /// <summary>Creates the plug-in named by the first argument and each of its commands once.</summary>
        public static void Main(string[] args)
        {
            foreach (var type in Assembly.LoadFrom(args[0]).GetExportedTypes())
            {
                if (type.IsSubclassOf(typeof(PlugIn)) || type.IsSubclassOf(typeof(Command)))
                {
                    Activator.CreateInstance(type);
                }
            }
            var doc = new RhinoDoc();
            while (RhinoGet.Read("Command", true, out var name) != Result.Cancel && !name.Equals("Exit", StringComparison.OrdinalIgnoreCase))
            {
                if (name != "")
                {
                    RhinoApp.ExecuteCommand(doc, name);
                }
            }
        }
    }
}
