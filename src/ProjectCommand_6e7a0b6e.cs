using System;
using Rhino;
using Rhino.Commands;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// ScriptRunner style makes the command run like a script, so it can call other commands
    /// through the runner.
    /// </summary>
    [Rhino.Commands.CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_6e7a0b6e : Rhino.Commands.Command
    {
        /// <summary>
        /// Fixed identifier handed to the runner so it selects this command's work; changing it
        /// breaks that link.
        /// </summary>
        public Guid CommandId { get; } = new Guid("6e7a0b6e-3daa-5f37-97d9-89785ce92e44");
    
        public ProjectCommand_6e7a0b6e()
        {
            // Rhino only creates one instance of each command class defined in a
            // plug-in, so it is safe to store a refence in a static property.
            Instance = this;
        }
    
        ///<summary>The only instance of this command.</summary>
        public static ProjectCommand_6e7a0b6e Instance { get; private set; }
    
        public override string EnglishName => "SRib";
        
        protected override string CommandContextHelpUrl => "";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            // Initialize must come first so the shared runner is ready before it looks up this
            // command's identifier.
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
