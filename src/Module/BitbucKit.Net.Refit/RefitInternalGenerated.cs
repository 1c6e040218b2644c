// This is an implementation detail of the refit library and should not be used. It will change or be removed in
// future versions without warning.
namespace RefitInternalGenerated
{
    #pragma warning disable

    /// <summary>
    /// Marks code for the platform linker to keep. The linker looks the attribute up by name, so
    /// renaming the class or its fields breaks that match.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
