using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Snail.Remoting
{
	/// <summary>
	/// Raises its own broadcast every second from the moment it is constructed, with the current
	/// time as the data.
	/// </summary>
	public class BroadCastCallback : MarshalByRefObject, IBroadCastCallback
	{
		private BroadCastCallbackHandler callbackBroad;

		public event BroadCastCallbackHandler CallbackBroad
		{
			// Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
			// cannot lose each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{this.callbackBroad += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{this.callbackBroad -= value;}
		}

		public BroadCastCallback()
		{
			ThreadStart ts = delegate
			{
				try
				{
					// The loop only ends when an exception escapes a broadcast. The message is
					// printed and the thread exits.
					while(true)
					{
						Thread.Sleep(1000);
						this.OnCallbackBroad(this, new BroadCastCallbackEventArgs()
						{
							Data = System.DateTime.Now.ToString()
						});
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
				}
			};
			Thread thread = new Thread(ts);
			// As a background thread it does not keep the process alive.
			thread.IsBackground = true;
			thread.Start();
		}

		public void OnCallbackBroad(object sender, BroadCastCallbackEventArgs e)
		{
			// Copying the field first means an unsubscribe between the null check and the loop
			// cannot leave a null delegate to invoke.
			BroadCastCallbackHandler handler = this.callbackBroad;
			if (handler != null)
			{
				// Each subscriber is called on its own so that one that throws does not stop the
				// rest from receiving the broadcast.
				foreach (BroadCastCallbackHandler subscriber in handler.GetInvocationList())
				{
					try
					{
						subscriber(sender, e);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
					}
				}
			}
		}
	}
}
