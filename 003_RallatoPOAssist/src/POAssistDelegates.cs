/*
 * Declares the handler signature for change events raised by POAssist objects.
 */
namespace Rallato.POAssist
{
	public delegate void InfoChanged(object changedObject, POAEventArgs e);
}
