// Stand-in for the GUI Animator plug-in: only its namespace, which CrashPopUP and LevelCompleteUI
// name in a using directive without using any of its types. A namespace exists only with a type in
// it, so this stand-in holds one tiny internal placeholder type.
namespace GUIAnimator {

	internal static class GUIAnimatorPlaceholder {
	}
}
