using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// The plug-in, with the runner that binds each command's identifier to its code.
    /// </summary>
    public class ProjectPlugin : Rhino.PlugIns.PlugIn
    {
        static Dictionary<Guid, Func<RhinoDoc, Result>> code;

        public ProjectPlugin()
        {
            // Rhino creates one plug-in object.
            Instance = this;
        }

        ///<summary>The only instance of this plug-in.</summary>
        public static ProjectPlugin Instance { get; private set; }

        /// <summary>Binds each command's identifier to its code on the first call.</summary>
        public static void Initialize()
        {
            code ??= new()
            {
                [new Guid("25e44735-926f-5b5d-ad3b-616249094738")] = WireBend.SWire,
                [new Guid("5fd8e4b2-a973-5f59-aaa7-f54e3c044db6")] = WireBend.SBend,
                [new Guid("6e7a0b6e-3daa-5f37-97d9-89785ce92e44")] = WireBend.SRib,
                [new Guid("7bceb10d-d921-5a25-9c9d-3c01b109bd6f")] = WireBend.SSeq,
                [new Guid("5c3137bc-1ec2-5a2f-8272-6d32f7f09823")] = WireBend.SPrint,
                [new Guid("d8c8e56d-15cc-5cd3-b6be-5dffc6320f32")] = WireBend.SaberWireBend,
            };
        }

        /// <summary>Runs the code bound to id on doc.</summary>
        public static Result RunCode(Command command, Guid id, RhinoDoc doc, RunMode mode)
        {
            if (code != null && code.TryGetValue(id, out var run))
            {
                return run(doc);
            }
            RhinoApp.WriteLine($"Error: no code is bound to {command.EnglishName} ({id}).");
            return Result.Failure;
        }
    }
}
