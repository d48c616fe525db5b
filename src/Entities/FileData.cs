/*
 * Carries an uploaded file's ID and name between callers and the entity layer. UpdateFiles
 * reconciles the stored FileUpload rows against a list of these.
 */
namespace Flow.WebPortal.Entities {
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Linq;

	using Flow.WebPortal.Core;


	public class FileData {
		internal static void UpdateFiles(IEnumerable<FileUpload> currentFiles, FileData[] updatedData) {
			updatedData = updatedData ?? new FileData[] { };
            // Every current upload whose ID is absent from updatedData is removed. A null
            // updatedData is treated as empty, so in that case every current file is deleted.
            var delete = currentFiles
                            .Where(i => !updatedData.Select(p => p.ID).Contains(i.ID)).ToArray();
            for (int i = delete.Count() - 1; i >= 0; i--) {
				// The file on disk is removed before the entity, and a file that is already
				// missing is skipped rather than causing a failure.
				if (File.Exists(delete[i].FileNameAndPath)) File.Delete(delete[i].FileNameAndPath);
                Database.FileUploads.DeleteObject(delete[i]);
            }
		}

		public FileData(Guid id) {
			ID = id;
		}

		public FileData(Guid id, string name) {
			ID = id;
			Name = name;
		}

		public FileData() { }

		public Guid ID { get; set; }
		public string Name { get; set; }
	}
}
