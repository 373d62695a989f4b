/*
 * Acts as a static message hub: any code can call a Send method to raise the matching static
 * event, delivering storage state, a progress number, a form-state snapshot or a tray message and
 * title to every subscriber. Because the events are static, each subscriber stays referenced until
 * it unsubscribes.
 */
using Pelteza.Storage;

namespace Pelteza.Controls
{
    public class StorageControlMessages
    {

        public delegate void StorageStateEventHandler(PKIStorage.STORAGESTATE state);
        public static event StorageStateEventHandler StorageState;
        public static void SendStorageState(PKIStorage.STORAGESTATE state)
        {

            // With no subscribers the event is null, so this check turns sending into a no-op
            // instead of throwing; each Send method repeats it.
            if (StorageState != null)
            {
                StorageState(state);
            }
        }


        public delegate void StorageProgressEventHandler(int current);
        public static event StorageProgressEventHandler StorageProgress;
        /// <summary>
        /// The current value is forwarded unchanged; no range is checked here.
        /// </summary>
        public static void SendStorageProgress(int current)
        {

            if (StorageProgress != null)
            {
                StorageProgress(current);
            }
        }


        public delegate void StorageFormEventHandler(FormStateInfo formInfo);
        public static event StorageFormEventHandler StorageForm;
        public static void SendStorageForm(FormStateInfo formInfo)
        {

            if (StorageForm != null)
            {
                StorageForm(formInfo);
            }
        }

        public delegate void StorageTrayEventHandler(string trayMessage, string title);
        public static event StorageTrayEventHandler StorageTray;
        public static void SendStorageTray(string trayMessage, string title)
        {

            if (StorageTray != null)
            {
                StorageTray(trayMessage, title);
            }
        }


    
    
    }
}
