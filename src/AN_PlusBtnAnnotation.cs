/// <summary>
/// Annotation styles for a plus button, fixed at integer codes 0 to 2.
/// </summary>
public enum AN_PlusBtnAnnotation : int {
		ANNOTATION_NONE = 0,
		ANNOTATION_BUBBLE = 1,
		ANNOTATION_INLINE = 2
}
