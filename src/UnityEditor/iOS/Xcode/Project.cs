/*
 * Enumerations that classify Xcode PBX project files by build role and by path source tree.
 */
namespace UnityEditor.iOS.Xcode
{
	internal enum PBXFileType
	{
		NotBuildable,
		Framework,
		Source,
		Resource,
		CopyFile,
	}
	
	public enum PBXSourceTree
	{
		Absolute,
		Group,
		Build,
		Developer,
		Sdk,
		Source,
	}

}
