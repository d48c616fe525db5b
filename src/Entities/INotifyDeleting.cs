namespace Flow.WebPortal.Entities {
	/// <summary>
	/// Called by Database.SaveChanges for each deleted entity, after the saving hooks and before
	/// anything is written.
	/// </summary>
	public interface INotifyDeleting {
		void OnDeleting();
	}
}
