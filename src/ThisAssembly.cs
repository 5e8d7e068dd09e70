using System;
using System.Reflection;

[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.3.37.35081")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The version assigned to this assembly.
    /// </summary>
    internal const string AssemblyVersion = "2.0.0.0";

    /// <summary>
    /// The file version assigned to this assembly.
    /// </summary>
    internal const string AssemblyFileVersion = "2.0.143.55328";

    /// <summary>
    /// The informational version assigned to this assembly.
    /// </summary>
    internal const string AssemblyInformationalVersion = "2.0.143+20d81380ca";

    /// <summary>Assembly name.</summary>
    internal const string AssemblyName = "Dapper";
    /// <summary>Assembly title</summary>
    internal const string AssemblyTitle = "Dapper";
    /// <summary>Configuration</summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>Git commit ID</summary>
    internal const string GitCommitId = "20d81380cac6452ad56d7635f578e3912d577080";
    /// <summary>Full strong name signing public key.</summary>
    internal const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100c5cea50f56984d3b4ce91a51cb869a883cee591cd87ca586ca8fccda6519a0670c0e7300e1c52558ffd393131be5c6f9ad8254ddd413d5ae5fe0d93d2a37e37783f3d02cba1c104e8cbf7b3e66d2d793fd7a7b2c2848d74a752da997bc331134f232c02a14d6fb1b8d6474421790990cb683f4cfeb119388f98daf01ad8003a3";
    /// <summary>Public key as a 64-bit hash.</summary>
    internal const string PublicKeyToken = "e3e8412083d25dd3";

    /// <summary>Whether a commit on the project root was built to produce this assembly.</summary>
    internal const bool IsPublicRelease = true;
    /// <summary>Whether a pre-release version is specified.</summary>
    internal const bool IsPrerelease = false;

    /// <summary>
    /// The default MSBuild RootNamespace in the project that this assembly was built from.
    /// </summary>
    internal const string RootNamespace = "Dapper";

    /// <summary>UTC date time when the commit was made.</summary>
    internal static readonly DateTime GitCommitDate = new DateTime(638228612230000000L, DateTimeKind.Utc);
}
