/*
 * Reports whether a usable network connection exists and raises an event when that changes. It
 * also lists adapters that are up and caches one adapter's physical address. NetworkStatus
 * computes availability once on first use. It recomputes only when operating-system address or
 * availability events fire, and those are hooked only while AvailabilityChanged has at least one
 * subscriber. With no subscribers, IsAvailable keeps its first value. Subscribers are called only
 * when the value actually flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace renrara.Revit.Plugin;

class renraraNetwork
{
   public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e);

   /// <summary>
   /// Empty means not yet found; MACAddress fills it on demand.
   /// </summary>
   private static string _MACAddress = string.Empty;

   /// <summary>
   /// Class used for the NetworkStatusChange event.
   /// </summary>
   public class NetworkStatusChangedArgs : EventArgs
   {
      private bool isAvailable;

      public NetworkStatusChangedArgs(bool available)
      {
         this.isAvailable = available;
      }

      public bool IsAvailable => this.isAvailable;
   }

   internal static class NetworkStatus
   {
      private static bool isAvailable;
      /// <summary>
      /// Combined subscriber delegate. When it is null, the operating-system events are unhooked.
      /// </summary>
      private static NetworkStatusChangedHandler handler;

      static NetworkStatus()
      {
         isAvailable = IsNetworkAvailable();
      }

      public static event NetworkStatusChangedHandler AvailabilityChanged
      {
         // Synchronized on a static accessor locks on the type, so only the first subscriber hooks
         // the operating-system events and only the last removal unhooks them.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add
         {
            if (handler == null)
            {
               NetworkChange.NetworkAvailabilityChanged +=
                  new NetworkAvailabilityChangedEventHandler(DoNetworkAvailabilityChanged);
               NetworkChange.NetworkAddressChanged +=
                  new NetworkAddressChangedEventHandler(DoNetworkAddressChanged);
            }

            handler += value;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove
         {
            handler -= value;

            if (handler == null)
            {
               // Removal works with a new delegate instance because delegate equality compares the
               // target and the method.
               NetworkChange.NetworkAvailabilityChanged -=
                  new NetworkAvailabilityChangedEventHandler(DoNetworkAvailabilityChanged);
               NetworkChange.NetworkAddressChanged -=
                  new NetworkAddressChangedEventHandler(DoNetworkAddressChanged);
            }
         }
      }

      /// <summary>
      /// Gets a value that indicates whether there is a good network connection.
      /// </summary>
      public static bool IsAvailable => isAvailable;

      /// <summary>
      /// True only when the system reports a network and some up interface, other than tunnel or
      /// loopback, has both received and sent IPv4 bytes. For example, an up adapter with 0 bytes
      /// sent does not count.
      /// </summary>
      private static bool IsNetworkAvailable()
      {
         // only recognizes changes related to Internet adapters
         if (NetworkInterface.GetIsNetworkAvailable())
         {
            // however, this will include all adapters
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface i in interfaces)
            {
               // filter so we see only Internet adapters
               if (i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
               {
                  if (i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                  {
                     IPv4InterfaceStatistics statistics = i.GetIPv4Statistics();

                     // all testing seems to prove that once an interface comes online it has already accurately 
                     // assigned values to BytesReceived and BytesSent although this is always zero in Win9X.
                     if ((statistics.BytesReceived > 0) && (statistics.BytesSent > 0))
                     {
                        return true;
                     }
                  }
               }
            }
         }

         return false;
      }

      private static void DoNetworkAddressChanged(object sender, EventArgs e)
      {
         SignalAvailabilityChange(sender);
      }

      private static void DoNetworkAvailabilityChanged(
         object sender,
         NetworkAvailabilityEventArgs e)
      {
         SignalAvailabilityChange(sender);
      }

      /// <summary>
      /// Runs on the thread raising the operating-system event. The cached value is updated before
      /// subscribers are called, so they see the new state.
      /// </summary>
      private static void SignalAvailabilityChange(object sender)
      {
         bool change = IsNetworkAvailable();

         if (change != isAvailable)
         {
            isAvailable = change;

            if (handler != null)
            {
               handler.Invoke(sender, new NetworkStatusChangedArgs(isAvailable));
            }
         }
      }
   }

   /// <summary>
   /// Rebuilt on every access. The tuple holds the physical-address string, bytes received, bytes
   /// sent and the interface.
   /// </summary>
   internal static List<Tuple<string, long, long, NetworkInterface>> ActiveAdapters => InitializeAdapters();

   private static List<Tuple<string, long, long, NetworkInterface>> InitializeAdapters()
   {
      List<Tuple<string, long, long, NetworkInterface>> lstNics = new();
      foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
      {
         if (item.OperationalStatus == OperationalStatus.Up)
         {
            string tmpMac = item.GetPhysicalAddress().ToString();

            // Skips interfaces that report an empty physical address.
            if (string.IsNullOrEmpty(tmpMac))
               continue;

            var tmpStats = item.GetIPStatistics();

            lstNics.Add(new(tmpMac, tmpStats.BytesReceived, tmpStats.BytesSent, item));
         }
      }
      return lstNics;
   }

   #region MAC 

   /// <summary>
   /// The first up, non-loopback adapter's address, cached once non-empty. If there is no such
   /// adapter, FirstOrDefault yields null and the lookup is retried on the next access.
   /// </summary>
   internal static string MACAddress
   {
      get
      {
         if (string.IsNullOrEmpty(_MACAddress))
         {
            _MACAddress = NetworkInterface.GetAllNetworkInterfaces()
                 .Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                 .Select(nic => nic.GetPhysicalAddress().ToString())
                 .FirstOrDefault();
         }
         return _MACAddress;
      }
   }

   #endregion
}
