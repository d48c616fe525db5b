namespace Flow.WebPortal.Entities {
	/// <summary>
	/// An entity that owns an ordered, captioned image gallery.
	/// </summary>
	public interface IImageGallery {
		GalleryData[] GalleryData { get; set; }
	}
}
