namespace Android.Runtime {
	
/// <summary>
///   Explicitly preserve methods and classes from linker or obfuscation steps.
/// </summary>
public sealed class PreserveAttribute : global::System.Attribute {
	
	/// <summary>
	/// When true, every member of the marked type is kept, not just the marked item.
	/// </summary>
	public bool AllMembers;
	
	public bool Conditional;
}
}
