namespace Flow.WebPortal.Entities {
	/// <summary>
	/// Called by Database.SaveChanges for each added or modified entity, before anything is written.
	/// </summary>
	public interface INotifySaving {
		void OnSaving();
	}
}
