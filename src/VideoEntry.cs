/*
 * Bindable row model for one video. Each property setter stores its value and raises a change
 * notification through ObservableModel, so bound views refresh. A new entry is unselected and
 * deletable, and its title and id come from a SongDto or are passed in directly.
 */
using System.ComponentModel;

namespace App.Holders
{
	internal sealed class VideoEntry : ObservableModel
	{
		private string _VideoID;
		private bool _IsSelected = false;
		private string _VideoTitle;
		private string _VideoUrl;
		private string _Status;
		private bool _CanDelete = true;

		public VideoEntry(SongDto song)
		{
			_VideoTitle = song.Title;
			_VideoID = song.VideoId;
		}

		public VideoEntry(string id, string title)
		{
			_VideoTitle = title;
			_VideoID = id;
		}

		public string VideoID
		{
			get { return _VideoID; }
			// The notification is raised even when the new value equals the old one.
			set { _VideoID = value; OnPropertyChanged("VideoID"); }
		}

		public bool IsSelected
		{
			get { return _IsSelected; }
			set { _IsSelected = value; OnPropertyChanged("IsSelected"); }
		}

		public string VideoTitle
		{
			get { return _VideoTitle; }
			set { _VideoTitle = value; OnPropertyChanged("VideoTitle"); }
		}

		public string VideoUrl
		{
			get { return _VideoUrl; }
			set { _VideoUrl = value; OnPropertyChanged("VideoUrl"); }
		}

		public string Status
		{
			get { return _Status; }
			set { _Status = value; OnPropertyChanged("Status"); }
		}

		public bool CanDelete
		{
			get { return _CanDelete; }
			set { _CanDelete = value; OnPropertyChanged("CanDelete"); }
		}

		/// <summary>
		/// Evaluated on every access from PlaylistViewModel.GetInstance() rather than stored in the
		/// entry.
		/// </summary>
		internal PlaylistViewModel Container => PlaylistViewModel.GetInstance();
	}
}
