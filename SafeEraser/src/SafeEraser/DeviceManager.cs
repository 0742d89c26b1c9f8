/*
 * Passes iOS device connection events on to the Cocoa UI's device manager. The constructor makes
 * this object the UI's listen delegate, and the UI calls the exported startListen and stopListen
 * selectors. StartListen subscribes the four handlers to the IOSDeviceManager singleton, and
 * StopListen removes them. When a device connects, it is wrapped as an SEDevice through
 * DeviceAdapter. When a device leaves, the UI gets only a string.
 */
using System;
using MonoMac.Foundation;

using SafeEraserCocoa;
using ZALRELIN.Device.IOS;
using ZALRELIN.Common.Log;

namespace SafeEraser
{
	public class DeviceManager : NSObject
	{
		private SEDeviceManager _uiManager;
		
		public DeviceManager (SEDeviceManager uiManager)
		{
			_uiManager = uiManager;
			_uiManager.DeviceListenDelegate= this;
		}
		
		[Export ("startListen")]
		public void StartListen ()
		{
			// GetInstance returns a shared manager, so StartListen and StopListen act on the same
			// event source.
			IOSDeviceManager manager = IOSDeviceManager.GetInstance ();
		
			if (!manager.StartListen ()) {
				Console.WriteLine ("fail IOSDeviceManager.StartListen!");
			}
			else {
				Console.WriteLine ("success IOSDeviceManager.StartListen!");
			}
			
			// The handlers are attached whether or not StartListen succeeded. Calling StartListen
			// twice would subscribe each handler twice.
			manager.Connect += new DeviceConnectEventHandler (DeviceConnectChanged);
			manager.DfuConnect += new DeviceConnectEventHandler (DfuConnectChanged);
			manager.RecoveryConnect += new DeviceConnectEventHandler (RecoveryConnectChanged);
			manager.UnknowConnect += new DeviceConnectEventHandler (UnknowDeviceConnectChanged);
		}
		
		[Export ("stopListen")]
		public void StopListen ()
		{
			IOSDeviceManager manager = IOSDeviceManager.GetInstance ();
			if (!manager.StopListen ()) {
				Console.WriteLine ("fail IOSDeviceManager.StopListen!");
			}
			else {
				Console.WriteLine ("success IOSDeviceManager.StopListen!");
			}
			
			// Removing a newly built delegate works because delegate equality compares the target
			// and the method, not the instance.
			manager.Connect -= new DeviceConnectEventHandler (DeviceConnectChanged);
			manager.DfuConnect -= new DeviceConnectEventHandler (DfuConnectChanged);
			manager.RecoveryConnect -= new DeviceConnectEventHandler (RecoveryConnectChanged);
			manager.UnknowConnect -= new DeviceConnectEventHandler (UnknowDeviceConnectChanged);
		}
		
		public void DeviceConnectChanged (object sender, DeviceConnectEventArgs e)
		{
			SmartDevice device = e.Device;
			
			if (e.ConnectionAction == DeviceConnectAction.ConnectAction) {
				SEDevice sedevice = CreateDevice(device);
				_uiManager.DeviceConnected(sedevice);
			}
			else {
				// A normal device is identified by its UDID on disconnect, while DFU and recovery
				// disconnects pass fixed strings.
				_uiManager.DeviceDisconnected (device.UDID);
			}	
		}
		
		public void UnknowDeviceConnectChanged (object sender, DeviceConnectEventArgs e)
		{
			// Only this handler checks _uiManager for null. Disconnects of unknown devices are
			// ignored.
			if (_uiManager != null) {
				if (e.ConnectionAction == DeviceConnectAction.ConnectAction) {
					_uiManager.UnknownDeviceConnected();
				}
			}
		}
		
		public void DfuConnectChanged (object sender, DeviceConnectEventArgs e)
		{
			SmartDevice device = e.Device;
			
			if (e.ConnectionAction == DeviceConnectAction.ConnectAction) {
				SEDevice sedevice = CreateDevice(device);
				_uiManager.DfuConnected(sedevice);
			}
			else {
				_uiManager.DfuDisconnected ("dfu_disconnect");
			}	
		}

		public void RecoveryConnectChanged (object sender, DeviceConnectEventArgs e)
		{
			SmartDevice device = e.Device;
			
			if (e.ConnectionAction == DeviceConnectAction.ConnectAction) {
				SEDevice sedevice = CreateDevice(device);
				_uiManager.RecoveryConnected(sedevice);
			}
			else {
				_uiManager.RecoveryDisconnected ("recovery_disconnect");
			}	
		}		
		
		public SEDevice CreateDevice (SmartDevice device)
		{
			// Every connect handler converts devices through this one method.
			return new DeviceAdapter (device).UIDevice ();
		}	
	}
}
