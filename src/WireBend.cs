/*
 * Builds bender steps from a polyline wire, and either adds a new wire from typed points or
 * reports the steps of a picked one. Draw gathers points and adds the polyline, and Select picks a
 * curve that must be a polyline. Report calls Steps only when the earlier call succeeded, then
 * writes each line it is given. Steps gives one step per rib, with the turn and bend of the corner
 * that follows it, so the last step always has zero turn and bend, which is why SBend drops it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// The code bound to each command. A wire is a polyline: each straight piece a rib, each corner a bend.
    /// </summary>
    public static class WireBend
    {
        /// <summary>A step of the bender, in degrees.</summary>
        public record Step(double Feed, double Turn, double Bend);

        /// <summary>Adds a wire.</summary>
        public static Result SWire(RhinoDoc doc) => Draw(doc, out _);

        /// <summary>Writes the bends.</summary>
        public static Result SBend(RhinoDoc doc) => Report(Select(out var wire), wire, steps => steps.SkipLast(1).Select((s, i) => $"Bend {i + 1}: {s.Bend:0.##}"));

        /// <summary>Writes the ribs.</summary>
        public static Result SRib(RhinoDoc doc) => Report(Select(out var wire), wire, steps => steps.Select((s, i) => $"Rib {i + 1}: {s.Feed:0.##}"));

        /// <summary>Writes the steps.</summary>
        public static Result SSeq(RhinoDoc doc) => Report(Select(out var wire), wire, Lines);

        /// <summary>Writes the steps to a file.</summary>
        public static Result SPrint(RhinoDoc doc)
        {
            var file = "wire.txt";
            var result = Select(out var wire);
            // The file prompt accepts Enter, which gives Nothing, keeps the default name and goes
            // on; only Cancel stops here, and a failed Select returns its own result.
            if (result != Result.Success || (result = RhinoGet.GetString("File name", true, ref file)) == Result.Cancel)
            {
                return result;
            }
            var steps = Steps(wire);
            File.WriteAllLines(file, Lines(steps));
            RhinoApp.WriteLine($"{steps.Count} steps printed to {file}");
            return Result.Success;
        }

        /// <summary>Adds a wire as SWire does, then writes its steps as SSeq does.</summary>
        public static Result SaberWireBend(RhinoDoc doc) => Report(Draw(doc, out var wire), wire, Lines);

        /// <summary>The bender's steps: feed a rib, turn into the coming bend's plane, bend.</summary>
        public static List<Step> Steps(Polyline wire)
        {
            var steps = new List<Step>();
            // Normal of the last corner that had a plane; it stays zero until then, so the first
            // such corner gets no turn.
            var plane = Vector3d.Zero;
            for (int i = 1; i < wire.Count; i++)
            {
                var rib = wire[i] - wire[i - 1];
                double turn = 0, bend = 0;
                if (i + 1 < wire.Count)
                {
                    var next = wire[i + 1] - wire[i];
                    var normal = Vector3d.CrossProduct(rib, next);
                    // In radians, from 0 for a straight-on corner toward pi for a wire folding
                    // back.
                    bend = Vector3d.VectorAngle(rib, next);
                    // Parallel ribs give a near-zero normal, so the turn stays 0 and the plane is
                    // not updated.
                    if (!normal.IsTiny())
                    {
                        // A straight-on corner has no plane and keeps the last one.
                        turn = plane.IsZero ? 0 : Math.Atan2(Vector3d.CrossProduct(plane, normal) * rib / rib.Length, plane * normal);
                        plane = normal;
                    }
                }
                // Feed is the rib length in model units; turn and bend go from radians to degrees.
                steps.Add(new(rib.Length, RhinoMath.ToDegrees(turn), RhinoMath.ToDegrees(bend)));
            }
            return steps;
        }

        static IEnumerable<string> Lines(List<Step> steps) => steps.Select(s => $"Feed {s.Feed:0.##}, Turn {s.Turn:0.##}, Bend {s.Bend:0.##}");

        static Result Draw(RhinoDoc doc, out Polyline wire)
        {
            wire = new Polyline();
            Result result;
            // Enter is allowed only after the first point; the loop ends on the first answer that
            // is not Success.
            while ((result = RhinoGet.GetPoint("Wire point", wire.Count > 0, out var point)) == Result.Success)
            {
                wire.Add(point);
            }
            // Only Nothing ends drawing normally; Cancel or any other result is passed up and
            // nothing is added.
            if (result != Result.Nothing)
            {
                return result;
            }
            // A single point ends here as Cancel, so Steps never sees a wire without ribs.
            if (wire.Count < 2)
            {
                RhinoApp.WriteLine("A wire needs at least two points.");
                return Result.Cancel;
            }
            doc.Objects.AddPolyline(wire);
            RhinoApp.WriteLine($"Wire of {wire.SegmentCount} ribs, {wire.Length:0.##} long.");
            return Result.Success;
        }

        static Result Select(out Polyline wire)
        {
            wire = null;
            var result = RhinoGet.GetOneObject("Select wire", false, ObjectType.Curve, out var picked);
            // A picked curve that is not a polyline turns Success into Failure, so Report writes
            // nothing for it.
            return result == Result.Success && !picked.Curve().TryGetPolyline(out wire) ? Result.Failure : result;
        }

        static Result Report(Result result, Polyline wire, Func<List<Step>, IEnumerable<string>> lines)
        {
            // Any result other than Success writes nothing and is returned as it is.
            foreach (var line in result == Result.Success ? lines(Steps(wire)) : [])
            {
                RhinoApp.WriteLine(line);
            }
            return result;
        }
    }
}
