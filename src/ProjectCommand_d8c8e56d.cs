using System;
using Rhino;
using Rhino.Commands;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
  /// <summary>
  /// Command that runs the project code bound to it.
  /// </summary>
  [CommandStyle(Style.ScriptRunner)]
  public class ProjectCommand_d8c8e56d: Command
  {
    /// <summary>
    /// Gets the command id of the project shortcut command.
    /// </summary>
    public Guid CommandId { get; } = new Guid("d8c8e56d-15cc-5cd3-b6be-5dffc6320f32");

    public ProjectCommand_d8c8e56d()
    {
      // The most recently constructed command becomes the shared instance.
      Instance = this;
    }

    public static ProjectCommand_d8c8e56d Instance { get; private set; }

    // ReSharper disable once ConvertToAutoPropertyWhenPossible
    public override string EnglishName => "SaberWireBend";

    // ReSharper disable once ConvertToAutoPropertyWhenPossible
    protected override string CommandContextHelpUrl => "";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      // The project's scripting support is started before the bound code runs, so the run does not
      // depend on setup having happened elsewhere first.
      ProjectPlugin.Initialize();
      return ProjectPlugin.RunCode(this, CommandId, doc, mode);
    }
  }
}
