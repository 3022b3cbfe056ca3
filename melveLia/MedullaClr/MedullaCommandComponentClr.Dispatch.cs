using System;
using System.Collections.Generic;
using System.Threading;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The engine's command dispatch: a component registered for a command id (at EndInit,
	/// when AutoRegister is set) gets every Execute of that id as its Command event; from
	/// another thread the event is posted to the thread that made the component when
	/// ThreadCrossCallEnabled is set.
	/// </summary>
	public unsafe partial class MedullaCommandComponentClr
	{
		private static readonly List<MedullaCommandComponentClr> Registered = new List<MedullaCommandComponentClr>();

		protected virtual void OnCommand(CommandEventArgs e)
		{
			raise_Command(this, e);
		}

		private void PrvSetup()
		{
			mThreadID_v = (uint)Thread.CurrentThread.ManagedThreadId;
			if (AutoRegister)
				Register();
		}

		private void Register()
		{
			lock (Registered)
			{
				if (mCommand == null)
					mCommand = (IMedullaCommand*)EngineFactory.Create(CmdID);
				if (!Registered.Contains(this))
					Registered.Add(this);
			}
		}

		private void Unregister()
		{
			lock (Registered)
				Registered.Remove(this);
		}

		private void PrvDispose()
		{
			Unregister();
			IMedullaCommand* p = mCommand;
			mCommand = null;
			NativeObject.Release(p);
		}

		/// <summary>
		/// With FilterType.OnlyValidStatus a call whose arguments are marked invalid is not
		/// handled.
		/// </summary>
		private static bool Match(FilterType filter, ComObject cmdSettings, ComObject args)
		{
			if (filter != FilterType.OnlyValidStatus || args == null)
				return true;
			using (ValueSetObject vs = new ValueSetObject(args))
				return !vs.GetBool(Medulla.ValueStatusParam_Invalid);
		}

		public static void Execute(ComObject undoSection, Guid cmdID, Guid arg)
		{
			using (ValueSetObject args = new ValueSetObject())
			{
				args.Create();
				args.SetGuid(Medulla.ValueKey_ID, arg);
				Execute(undoSection, cmdID, args.ToComObject());
			}
		}

		/// <summary>
		/// Hands the command to every component registered for cmdID.
		/// </summary>
		public static void Execute(ComObject undoSection, Guid cmdID, ComObject args)
		{
			MedullaCommandComponentClr[] targets;
			lock (Registered)
				targets = Registered.FindAll(c => c.CmdID == cmdID).ToArray();
			foreach (MedullaCommandComponentClr c in targets)
			{
				ComObject settings = c.CommandObject;
				if (c.ThreadCrossCallEnabled && Thread.CurrentThread.ManagedThreadId != c.mThreadID_v)
				{
					if (Match(c.Filter, settings, args))
						c.AsyncCommandOperation.Post(c.MainThreadCallOnCommand, new CommandEventArgs(settings, args));
					continue;
				}
				ComObject result;
				int hr = c.CommandDispatcher(settings, args, out result);
				if (hr < 0)
					throw Medulla.NewExceptionHR(hr, "Command " + cmdID);
			}
		}
	}
}
