/*
 * Implements the car's state machine on top of statemap.FSMContext: each public Submit method
 * hands the event to the current state object, which either performs a transition or throws
 * TransitionUndefinedException through Default. The allowed moves are Start to Run or Stop, Run to
 * SlowDown or Stop, and SlowDown to Stop; Stop accepts nothing. A transition exits the old state,
 * notifies the owner CarWF through UpdateState with the new and old CarState, then sets State,
 * which raises StateChanged, and runs Entry. States are shared static instances, and their numeric
 * ids double as indexes into _States for serialization.
 */
using System;
using System.Security.Permissions;
using SMWA = global::StateMachineWorkflowActivity;

namespace StateMachineWorkflowActivity
{
	#region CarWFContext
	/// <summary>
	/// This is a Mealy machine. It does not have entry or exit actions. 
	/// Instead, the output depends upon the transition and the current states.
	/// </summary>
	[Serializable()]
	public sealed class CarWFContext : statemap.FSMContext, System.Runtime.Serialization.ISerializable
	{
		#region State Initialization
		/// <summary>
		/// Indexed by state id: Start 0, Run 1, SlowDown 2, Stop 3. This order must match the ids
		/// given in MainMap, or valueOf and deserialization pick the wrong state. Default, with id
		/// -1, is left out.
		/// </summary>
		[NonSerialized]
		private static CarWFState[] _States = new CarWFState[] 
			{
				MainMap.Start, 
				MainMap.Run, 
				MainMap.SlowDown, 
				MainMap.Stop
			};
		#endregion

		/// <summary>
		/// Raised on every assignment through the State setter, whether or not the value differs.
		/// </summary>
		public event EventHandler StateChanged;

		public CarWFState State 
		{
			get
			{
				// An unset _state means there is no current state, so reading State throws
				// StateUndefinedException rather than returning null.
				if (_state == null)
				{
					throw (new statemap.StateUndefinedException());
				}
				else
				{
					return ((CarWFState) _state);
				}
			}
			set
			{
				_state = value;
				if (StateChanged != null)
					StateChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Not serialized, so a deserialized context has a null Owner and must be given one before
		/// any transition, because every transition calls back into it.
		/// </summary>
		[NonSerialized]
		private SMWA.CarWF _owner;
		public SMWA.CarWF Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		public CarWFContext(SMWA.CarWF owner)
		{
			_owner = owner;
			// Writes the field rather than the State property, so StateChanged is not raised for
			// the initial Start state; Start.Entry is the inherited no-op.
			_state = MainMap.Start;

			MainMap.Start.Entry(this);
		}

		// A constructor for serialzation.
		public CarWFContext(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			// Rebuilds the stack written by GetObjectData, reading entries from the highest index
			// down to 0, then pushes the current state last. For a stackSize of 2 the reads are
			// stackIndex1, stackIndex0, then state. Each stored id indexes _States directly, so an
			// id outside 0 to 3 throws IndexOutOfRangeException. Owner is not restored.
			int count = info.GetInt32("stackSize");

			if (count > 0)
			{
				for (int i = count - 1; i >= 0; i--)
				{
					string key = "stackIndex" + i;
					int stateId = info.GetInt32(key);
					
					PushState(_States[stateId]);
				}
			}

			int stateId0 = info.GetInt32("state");
			PushState(_States[stateId0]);
		}

		public void SubmitRun()
		{
			// Records the event name for the duration of the call; the state's Default handler
			// includes GetTransition() in its error. An exception from the state skips the reset
			// and leaves the name set.
			_transition = "SubmitRun";
			State.SubmitRun(this);
			_transition = "";
			return;
		}

		public void SubmitSlowDown()
		{
			_transition = "SubmitSlowDown";
			State.SubmitSlowDown(this);
			_transition = "";
			return;
		}

		public void SubmitStop()
		{
			_transition = "SubmitStop";
			State.SubmitStop(this);
			_transition = "";
			return;
		}

		/// <summary>
		/// Maps a state id back to its shared instance; only 0 to 3 are valid.
		/// </summary>
		public CarWFState valueOf(int stateId)
		{
			return(_States[stateId]);
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)] 
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			// Writes stackSize, then each stacked state's id under stackIndex0, stackIndex1 and so
			// on in enumeration order, then the current state's id. A null stack is saved as size
			// 0. The deserialization constructor reads these keys back in reverse.
			int count = 0;

			if (_stateStack != null)
			{
				count = _stateStack.Count;
			}
			
			info.AddValue ("stackSize", count);
			
			if (count > 0)
			{
				int i = 0;
				
				foreach (CarWFState stackedState in _stateStack)
				{
					string key = "stackIndex" + i;
					info.AddValue (key, stackedState.Id);
					++i;
				}
			}

			info.AddValue ("state", _state.Id);
		}

		#region State Base Class
		/// <summary>
		/// Base for every state: Entry and Exit do nothing, and each event falls through to
		/// Default, which throws TransitionUndefinedException naming the state and the event.
		/// Concrete states override only the events they accept.
		/// </summary>
		public abstract class CarWFState : statemap.State
		{
			public abstract System.Collections.IDictionary Transitions
			{	get;	}

			internal CarWFState(string name, int id) 
				: base(name, id)
			{
				return;
			}

			protected internal virtual void Entry(CarWFContext context)
			{
				return;
			}

			protected internal virtual void Exit(CarWFContext context)
			{
				return;
			}

			protected internal virtual void SubmitRun(CarWFContext context)
			{
				Default(context);
				return;
			}

			protected internal virtual void SubmitSlowDown(CarWFContext context)
			{
				Default(context);
				return;
			}

			protected internal virtual void SubmitStop(CarWFContext context)
			{
				Default(context);
				return;
			}

			protected internal virtual void Default(CarWFContext context)
			{
				throw(new statemap.TransitionUndefinedException("State: " +
					 context.State.Name + ", Transition: " +
					 context.GetTransition()));
			}

			
		}
		#endregion

		#region Concrete State Classes
		/// <summary>
		/// Holds one shared instance per state; the ids 0 to 3 are the _States indexes used in
		/// serialization.
		/// </summary>
		internal abstract class MainMap
		{
			protected MainMap()
			{
			}

			internal static readonly MainMap_Default.MainMap_Start Start =
				 new MainMap_Default.MainMap_Start("MainMap.Start", 0);
			internal static readonly MainMap_Default.MainMap_Run Run =
				 new MainMap_Default.MainMap_Run("MainMap.Run", 1);
			internal static readonly MainMap_Default.MainMap_SlowDown SlowDown =
				 new MainMap_Default.MainMap_SlowDown("MainMap.SlowDown", 2);
			internal static readonly MainMap_Default.MainMap_Stop Stop =
				 new MainMap_Default.MainMap_Stop("MainMap.Stop", 3);
			private static readonly MainMap_Default Default =
				 new MainMap_Default("MainMap.Default", -1);
		}

		internal class MainMap_Default : CarWFState
		{
			private static System.Collections.IDictionary _transitions;

			public override System.Collections.IDictionary Transitions
			{
				get
				{
					return (_transitions);
				}
			}

			internal MainMap_Default(string name, int id)
				: base(name, id)
			{
				return;
			}

			/// <summary>
			/// In each Transitions table, a value of 1 marks an event the state overrides and 0
			/// marks one that falls to Default; the default state lists all three as 0.
			/// </summary>
			static MainMap_Default()
			{
				_transitions = new System.Collections.Hashtable();
				_transitions.Add("SubmitRun", 0);
				_transitions.Add("SubmitSlowDown", 0);
				_transitions.Add("SubmitStop", 0);
			}
		
			internal class MainMap_Start : MainMap_Default
			{
				private static System.Collections.IDictionary _transitions;

				public override System.Collections.IDictionary Transitions
				{
					get
					{
						return (_transitions);
					}
				}

				internal MainMap_Start(string name, int id)
					: base(name, id)
				{
					return;
				}

				/// <summary>
				/// Every transition follows this shape: exit the old state, clear it, notify the
				/// owner with the new and old states, and in finally set and enter the new state.
				/// The move to Run therefore happens even if UpdateState throws, and the exception
				/// still propagates afterwards.
				/// </summary>
				protected internal override void SubmitRun(CarWFContext context)
				{
					SMWA.CarWF ctxt = context.Owner;
					
					context.State.Exit(context);
					context.ClearState();
					try
					{
						// The arguments come new state first: Run, then Start.
						ctxt.UpdateState(ctxt.CarEntity, Domain.Utilities.CarState.Run, Domain.Utilities.CarState.Start);
					}
					finally
					{
						context.State = MainMap.Run;
						context.State.Entry(context);
					}

					return;
				}

				protected internal override void SubmitStop(CarWFContext context)
				{
					SMWA.CarWF ctxt = context.Owner;
					
					context.State.Exit(context);
					context.ClearState();
					try
					{
						ctxt.UpdateState(ctxt.CarEntity, Domain.Utilities.CarState.Stop, Domain.Utilities.CarState.Start);
					}
					finally
					{
						context.State = MainMap.Stop;
						context.State.Entry(context);
					}

					return;
				}

				static MainMap_Start()
				{
					_transitions = new System.Collections.Hashtable();
					_transitions.Add("SubmitRun", 1);
					_transitions.Add("SubmitSlowDown", 0);
					_transitions.Add("SubmitStop", 1);
				}
			}
		
			internal class MainMap_Run : MainMap_Default
			{
				private static System.Collections.IDictionary _transitions;

				public override System.Collections.IDictionary Transitions
				{
					get
					{
						return (_transitions);
					}
				}

				internal MainMap_Run(string name, int id)
					: base(name, id)
				{
					return;
				}

				/// <summary>
				/// On this move the owner sees SlowDown as the current state and Run as the
				/// previous one.
				/// </summary>
				protected internal override void SubmitSlowDown(CarWFContext context)
				{
					SMWA.CarWF ctxt = context.Owner;
					
					context.State.Exit(context);
					context.ClearState();
					try
					{
						ctxt.UpdateState(ctxt.CarEntity, Domain.Utilities.CarState.SlowDown, Domain.Utilities.CarState.Run);
					}
					finally
					{
						context.State = MainMap.SlowDown;
						context.State.Entry(context);
					}

					return;
				}

				protected internal override void SubmitStop(CarWFContext context)
				{
					SMWA.CarWF ctxt = context.Owner;
					
					context.State.Exit(context);
					context.ClearState();
					try
					{
						ctxt.UpdateState(ctxt.CarEntity, Domain.Utilities.CarState.Stop, Domain.Utilities.CarState.Run);
					}
					finally
					{
						context.State = MainMap.Stop;
						context.State.Entry(context);
					}

					return;
				}

				static MainMap_Run()
				{
					_transitions = new System.Collections.Hashtable();
					_transitions.Add("SubmitRun", 0);
					_transitions.Add("SubmitSlowDown", 1);
					_transitions.Add("SubmitStop", 1);
				}
			}
		
			internal class MainMap_SlowDown : MainMap_Default
			{
				private static System.Collections.IDictionary _transitions;

				public override System.Collections.IDictionary Transitions
				{
					get
					{
						return (_transitions);
					}
				}

				internal MainMap_SlowDown(string name, int id)
					: base(name, id)
				{
					return;
				}

				protected internal override void SubmitStop(CarWFContext context)
				{
					SMWA.CarWF ctxt = context.Owner;
					
					context.State.Exit(context);
					context.ClearState();
					try
					{
						ctxt.UpdateState(ctxt.CarEntity, Domain.Utilities.CarState.Stop, Domain.Utilities.CarState.SlowDown);
					}
					finally
					{
						context.State = MainMap.Stop;
						context.State.Entry(context);
					}

					return;
				}

				static MainMap_SlowDown()
				{
					_transitions = new System.Collections.Hashtable();
					_transitions.Add("SubmitRun", 0);
					_transitions.Add("SubmitSlowDown", 0);
					_transitions.Add("SubmitStop", 1);
				}
			}
		
			/// <summary>
			/// Stop overrides no events, so any further Submit call throws
			/// TransitionUndefinedException.
			/// </summary>
			internal class MainMap_Stop : MainMap_Default
			{
				private static System.Collections.IDictionary _transitions;

				public override System.Collections.IDictionary Transitions
				{
					get
					{
						return (_transitions);
					}
				}

				internal MainMap_Stop(string name, int id)
					: base(name, id)
				{
					return;
				}

				static MainMap_Stop()
				{
					_transitions = new System.Collections.Hashtable();
					_transitions.Add("SubmitRun", 0);
					_transitions.Add("SubmitSlowDown", 0);
					_transitions.Add("SubmitStop", 0);
				}
			}
		
		}
		#endregion
	}
	#endregion
}
