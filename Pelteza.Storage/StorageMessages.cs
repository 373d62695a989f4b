/*
 * Relays storage state through a static event: SendStorageState notifies all subscribers and does
 * nothing when none exist.
 */
using Pelteza.Storage;

namespace Pelteza.Storage
{
  public class StorageMessages
    {
      public delegate void StorageStateEventHandler(PKIStorage.STORAGESTATE state);
      public static event StorageStateEventHandler StorageState;

      public static void SendStorageState(PKIStorage.STORAGESTATE state)
      {

          if (StorageState != null) StorageState(state);
      }
    }
}
