// Stand-in for the obfuscator's marker attribute (not served by any package registry); it marks a type and does nothing else.
namespace SmartAssembly.Attributes { [System.AttributeUsage(System.AttributeTargets.All)] internal sealed class DoNotObfuscateTypeAttribute : System.Attribute { } }
