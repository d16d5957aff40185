/*
 * A delegate type for handlers of PDI state changes, receiving the sender and a
 * PDIStateChangedEventArgs.
 */
namespace Tortebex.Lormenia.Core.Common
{
    public delegate void PDIStateChangedEventHandler(object sender, PDIStateChangedEventArgs e);
}
