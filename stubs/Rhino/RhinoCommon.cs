// Stands in for Rhino: the RhinoCommon members that the plug-in calls, on the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino
{
    public static class RhinoApp
    {
        public static void WriteLine(string message) => Console.WriteLine(message);

        /// <summary>Runs the registered command of that English name.</summary>
        public static Result ExecuteCommand(RhinoDoc doc, string commandName)
        {
            if (Command.Registered.TryGetValue(commandName, out var command))
            {
                return command.Run(doc);
            }
            WriteLine("Unknown command: " + commandName);
            return Result.UnknownCommand;
        }
    }

    /// <summary>A document; the newest is active.</summary>
    public class RhinoDoc
    {
        public RhinoDoc()
        {
            ActiveDoc = this;
        }

        public static RhinoDoc ActiveDoc { get; private set; }

        public DocObjects.Tables.ObjectTable Objects { get; } = new();
    }
}

namespace Rhino.Commands
{
    public enum Result { Success, Cancel, Nothing, Failure, UnknownCommand }

    public enum RunMode { Interactive }

    public enum Style { ScriptRunner }

    public class CommandStyleAttribute : Attribute
    {
        /// <summary>
        /// The style argument is ignored in this stub, unlike Rhino, which keeps it on the
        /// attribute.
        /// </summary>
        public CommandStyleAttribute(Style style)
        {
        }
    }

    /// <summary>A command, registered by its English name as it is constructed.</summary>
    public abstract class Command
    {
        internal static readonly Dictionary<string, Command> Registered = new(StringComparer.OrdinalIgnoreCase);

        protected Command()
        {
            Registered[EnglishName] = this;
        }

        public abstract string EnglishName { get; }

        protected abstract string CommandContextHelpUrl { get; }

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Run(RhinoDoc doc) => RunCommand(doc, RunMode.Interactive);
    }
}

namespace Rhino.PlugIns
{
    public abstract class PlugIn;
}

namespace Rhino.DocObjects
{
    /// <summary>A picked object.</summary>
    public class ObjRef(Curve curve)
    {
        public Curve Curve() => curve;
    }
}

namespace Rhino.DocObjects.Tables
{
    /// <summary>The document's objects, in the order they were added.</summary>
    public class ObjectTable
    {
        internal readonly List<Curve> Items = [];

        public Guid AddPolyline(IEnumerable<Point3d> points)
        {
            Items.Add(new PolylineCurve(points));
            // The returned id is freshly generated and is not stored with the curve, unlike Rhino,
            // where it identifies the added object.
            return Guid.NewGuid();
        }
    }
}

namespace Rhino.Input
{
    /// <summary>Prompts answered by a typed line; Enter gives Nothing where allowed.</summary>
    public static class RhinoGet
    {
        internal static Result Read(string prompt, bool acceptNothing, out string line)
        {
            Console.Write(prompt + ": ");
            line = Console.ReadLine()?.Trim();
            return line is null or "" ? (acceptNothing && line != null ? Result.Nothing : Result.Cancel) : Result.Success;
        }

        /// <summary>A point typed x,y,z or x,y.</summary>
        public static Result GetPoint(string prompt, bool acceptNothing, out Point3d point)
        {
            point = Point3d.Unset;
            var result = Read(prompt, acceptNothing, out var line);
            var xyz = new double[3];
            var parts = line?.Split(',');
            for (int i = 0; result == Result.Success && i < parts.Length; i++)
            {
                if (parts.Length is < 2 or > 3 || !double.TryParse(parts[i], CultureInfo.InvariantCulture, out xyz[i]))
                {
                    return Result.Cancel;
                }
            }
            point = new Point3d(xyz[0], xyz[1], xyz[2]);
            return result;
        }

        /// <summary>Text; Enter leaves value as it was.</summary>
        public static Result GetString(string prompt, bool acceptNothing, ref string value)
        {
            var result = Read(prompt, acceptNothing, out var line);
            value = result == Result.Success ? line : value;
            return result;
        }

        /// <summary>An object picked by its number, 1 for the first added.</summary>
        public static Result GetOneObject(string prompt, bool acceptNothing, ObjectType filter, out ObjRef objRef)
        {
            // The filter argument is ignored in this stub, and the object is chosen by a typed
            // number, unlike Rhino, which limits picking to the filtered object types.
            var result = Read(prompt, acceptNothing, out var line);
            var items = RhinoDoc.ActiveDoc.Objects.Items;
            int.TryParse(line, out var number);
            objRef = number >= 1 && number <= items.Count ? new ObjRef(items[number - 1]) : null;
            return result == Result.Success && objRef == null ? Result.Cancel : result;
        }
    }
}
