// Stand-in for the native Medulla engine (not the real library): the state of a task that
// runs on (behind ITaskStatus, ITaskProgressable, ITaskDetermineProgress),
// the value editor behind IValueEditor, and the input-device interaction behind
// IMedullaDeviceInteraction (no input device is attached here).
using System;
using System.Collections.Generic;

namespace melveLia.Medulla
{
	public sealed class TaskStandIn
	{
		public volatile bool Pending;
		public bool Assessable;
		public long Current;
		public long Maximum;
	}

	public sealed class ValueEditorStandIn
	{
		public ValueSetStandIn Set;
		public Guid Key;
	}

	public sealed class DeviceInteractionStandIn
	{
		public readonly Queue<Guid> Events = new Queue<Guid>();
		public readonly Dictionary<Guid, int> Values = new Dictionary<Guid, int>();
		public int X, Y, Z;
	}
}
