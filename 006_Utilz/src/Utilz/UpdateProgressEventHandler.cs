/*
 * Declares the handler signature for events carrying UpdateProgressEventArgs.
 */
namespace Utilz
{
    public delegate void UpdateProgressEventHandler(object sender, UpdateProgressEventArgs e);


}
