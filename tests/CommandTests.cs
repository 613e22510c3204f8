using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Xunit;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.Tests
{
    /// <summary>The jobs, typed at the start's prompt; one class, as they share the console.</summary>
    public class CommandTests
    {
        /// <summary>
        /// Four points then a blank line to end input, giving ribs of 100, 50 and 30, so 180 long.
        /// </summary>
        const string Wire = "0,0,0\n100,0,0\n100,50,0\n100,50,30\n\n";
        const string Drawn = "SWire\n" + Wire;
        /// <summary>
        /// Feeds match the ribs; the last step bends 0 as no corner follows.
        /// </summary>
        const string Sequence = "Feed 100, Turn 0, Bend 90\nFeed 50, Turn 90, Bend 90\nFeed 30, Turn 0, Bend 0\n";

        static StringWriter Type(string typed)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(typed));
            Console.SetOut(output);
            return output;
        }

        static string Start(string typed)
        {
            var output = Type(typed);
            Program.Main([typeof(ProjectPlugin).Assembly.Location]);
            return output.ToString();
        }

        [Theory]
        [InlineData(Drawn, "Wire of 3 ribs, 180 long.\n")]
        [InlineData(Drawn + "SBend\n1\n", "Select wire: Bend 1: 90\nBend 2: 90\n")]
        [InlineData(Drawn + "SRib\n1\n", "Select wire: Rib 1: 100\nRib 2: 50\nRib 3: 30\n")]
        [InlineData(Drawn + "SSeq\n1\n", "Select wire: " + Sequence)]
        [InlineData("SaberWireBend\n" + Wire, "Wire of 3 ribs, 180 long.\n" + Sequence)]
        public void CommandWritesItsLines(string typed, string lines)
        {
            // Ending with the next prompt proves these lines are the command's last output.
            Assert.EndsWith(lines + "Command: ", Start(typed));
        }

        [Fact]
        public void SPrintWritesTheStepsToTheFileNamedOrWireTxt()
        {
            var file = Path.GetTempFileName();
            // The first SPrint names the temp file; the second answers empty, so it falls back to
            // wire.txt and its message ends the output.
            var output = Start(Drawn + "SPrint\n1\n" + file + "\nSPrint\n1\n\n");
            Assert.EndsWith("3 steps printed to wire.txt\nCommand: ", output);
            Assert.Equal(Sequence, File.ReadAllText(file));
            Assert.Equal(Sequence, File.ReadAllText("wire.txt"));
            File.Delete(file);
        }

        [Fact]
        public void SWireGivenOnePointCancelsAndAnUnboundIdentifierFails()
        {
            var command = new ProjectCommand_25e44735();
            // One point then a blank line is too few for a wire.
            Type("0,0,0\n\n");
            Assert.Equal(Result.Cancel, RhinoApp.ExecuteCommand(new RhinoDoc(), "SWire"));
            Assert.Equal(Result.Failure, ProjectPlugin.RunCode(command, Guid.Empty, new RhinoDoc(), RunMode.Interactive));
        }

        static double Turn(int step, params Point3d[] wire) => WireBend.Steps(new Polyline(wire))[step].Turn;

        [Fact]
        public void TurnIsSignedHalfWayRoundForAZigzagAndKeepsThePlanePastAStraightCorner()
        {
            // Leaving the plane downward reverses the turn's sign.
            Assert.Equal(-90, Turn(1, new(0, 0, 0), new(100, 0, 0), new(100, 50, 0), new(100, 50, -30)), 6);
            Assert.Equal(180, Turn(1, new(0, 0, 0), new(10, 0, 0), new(10, 10, 0), new(20, 10, 0)), 6);
            // The collinear corner at step 1 sets no new plane, so step 2 turns from the earlier
            // one.
            Assert.Equal(90, Turn(2, new(0, 0, 0), new(10, 0, 0), new(10, 10, 0), new(10, 20, 0), new(10, 20, 10)), 6);
        }
    }
}
