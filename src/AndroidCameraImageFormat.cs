/// <summary>
/// Camera image format selector: JPG is 0 and PNG is 1.
/// </summary>
public enum AndroidCameraImageFormat : int {
	JPG = 0,
	PNG = 1
}
