/*
 * Connection state that detectDevice records for FlashControl.
 */
namespace Selrelix.FlashLoader.Control.FlashControl
{
    public enum FlashControlMode { NoConnection, SystemConnection, FlashConnection }
}
