/*
 * Declares a void callback type that takes a sender object and ChangeEventArgs.
 */
namespace App.Holders
{
	public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);
}
