[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ScriptHost")]
