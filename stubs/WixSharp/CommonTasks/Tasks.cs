// Stand-in for the WixSharp library (WiX toolset from C#): its common setup tasks.
namespace WixSharp.CommonTasks
{
    public static class Tasks
    {
        /// <summary>
        /// Declares the extension's namespace in the WiX source, so its elements can be used.
        /// </summary>
        public static ManagedProject IncludeWixExtension(this ManagedProject project, WixExtension extension)
        {
            if (!project.WixExtensions.Contains(extension))
            {
                project.WixExtensions.Add(extension);
            }

            return project;
        }
    }
}
