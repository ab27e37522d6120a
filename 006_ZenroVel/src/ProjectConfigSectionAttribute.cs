using System;

/// <summary>
/// Marks a settings asset class (e.g. SDKSettings) as a section of the project's configuration.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class ProjectConfigSectionAttribute : Attribute
{
}
