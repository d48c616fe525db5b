/*
 * Carries a gallery image's ID and caption. UpdateImages applies an ordered list of these to the
 * stored images: each listed image takes its list position as SortOrder and takes its caption, and
 * images in the TourImages set that are not listed are removed from the image service and the
 * database.
 */
namespace Flow.WebPortal.Entities {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Flow.WebPortal.Core;


	public class GalleryData {
		public static readonly string ImageSetKey = "TourImages";
		internal static void UpdateImages(IEnumerable<Image> currentImages, GalleryData[] updatedData) {
			var sorted = Queries.ImageQueries.ByIds(Database.Images, updatedData.Select(p => p.ID).ToArray() )
                .ToArray();
			// An ID whose image no longer exists is skipped; the others keep their positions.
			for (int i = 0; i < updatedData.Length; i++) {
				var image = sorted.Where(x => x.ID == updatedData[i].ID).SingleOrDefault();
				if (image == null) {
					continue;
				}
				// SortOrder is the index in updatedData, so a list [B, A] gives B order 0 and A
				// order 1.
				image.SortOrder = i;
				// A null caption is stored as an empty string, because Image.Caption rejects null.
				image.Caption = updatedData[i].Caption ?? "";
			}

            // Only images whose ImageKey is TourImages can be deleted, so images in other sets are
            // left alone.
            var delete = currentImages.Where(i => i.ImageKey == ImageSetKey && !updatedData.Select(p => p.ID).Contains(i.ID)).ToArray();
            for (int i = delete.Count() - 1; i >= 0; i--) {
				Fentevan.Imaging.ImageService.DeleteImage(ImageSetKey, delete[i].ID);
                Database.Images.DeleteObject(delete[i]);
            }
		}

		public GalleryData(Guid id, string caption) {
			ID = id;
			// Captions longer than 100 characters are cut to 100. For example, 150 characters
			// become 100.
			Caption = (caption != null && caption.Length > 100) ? caption.Substring(0, 100) : caption;
		}

		public GalleryData() { }

		public Guid ID { get; set; }
		public string Caption { get; set; }
	}
}
