/// <summary>
/// Chooses whether a camera capture returns a thumbnail or a full-size photo.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
