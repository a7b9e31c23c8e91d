using System;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// A collection class used for saving and restoring <see cref="ZoomState"/> objects, which
	/// save the zoom configuration of the graph.
	/// </summary>
	public class ZoomStateStack : List<ZoomState>, ICloneable
	{
		///========================================================================================
		/// <summary>
		/// Default constructor for the <see cref="ZoomStateStack"/> collection class.
		/// </summary>
		public ZoomStateStack()
			: base() { }

		///========================================================================================
		/// <summary>
		/// Copy constructor for the <see cref="ZoomStateStack"/> collection class.
		/// </summary>
		/// <param name="rhs">The source <see cref="ZoomStateStack"/> object from which to copy.</param>
		public ZoomStateStack( ZoomStateStack rhs )
		{
			// since the stack is a stack of references, we need to do a
			// "deep" copy, calling the copy constructor for each member of the stack

			foreach ( ZoomState state in rhs )
				Add( new ZoomState( state ) );
		}

		#region ICloneable Members

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		object ICloneable.Clone()
		{
			// The explicit ICloneable member forwards to the typed Clone, so both routes give the
			// same deep copy.
			return this.Clone();
		}

		///========================================================================================
		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class.</returns>
		public ZoomStateStack Clone()
		{
			// Goes through the copy constructor, so every ZoomState is copied and the clone shares
			// no state objects with this stack.
			return new ZoomStateStack( this );
		}

		#endregion

		/// <summary>
		/// Gets a flag indicating of this <see cref="ZoomStateStack"/> object is currently
		/// empty (i.e., does not contain any states).
		/// </summary>
		public bool IsEmpty
		{
			get { return this.Count == 0; }
		}

		/// <summary>
		/// Create a new <see cref="ZoomState"/> from the specified <see cref="GraphPane"/>,
		/// and save it to the stack.
		/// </summary>
		/// <remarks>
		/// The new state is saved by calling the <see cref="ZoomState"/> constructor, passing
		/// the <see cref="GraphPane"/> object and the <see cref="ZoomState.StateType"/>, then
		/// calling <see cref="ZoomStateStack.Add"/>
		/// to the "top" of the stack.
		/// </remarks>
		/// <example>
		///	<para>State information is saved with the current (default) stacking type:</para>
		///	<code lang="cs">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Zoom );
		///	</code>
		///	<code lang="vb">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Zoom )
		///	</code>
		///	<para>State information is saved with the default auto-stacking type:</para>
		///	<code lang="cs">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Auto );
		///	</code>
		///	<code lang="vb">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Auto )
		///	</code>
		///	<para>State information is saved with the state type "Zoom" regardless of
		///	the state of <see cref="ZedGraphControl.IsAutoScrollRange"/>:</para>
		///	<code lang="cs">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Zoom );
		///	</code>
		///	<code lang="vb">
		///	myPane.ZoomStack.Push( myPane, ZoomState.StateType.Zoom )
		///	</code>
		/// </example>
		/// <param name="pane">The <see cref="GraphPane"/> object from which to create the
		///	new state information</param>
		/// <param name="type">The scale stacking type for this state.  Note that this really
		///	only affects the behavior if MinAuto, MaxAuto or MinorStepAuto == true</param>
		/// <returns>The new <see cref="ZoomState"/> object that was saved on the stack</returns>
		public ZoomState Push( GraphPane pane, ZoomState.StateType type )
		{
			// The new state reflects the pane at the moment of the call, so push before changing
			// the scales if Pop is to return to them.
			ZoomState state = new ZoomState( pane, type );
			// The end of the list is the top of the stack; Pop and Top both read index Count - 1.
			Add( state );
			return state;
		}

		///========================================================================================
		/// <summary>
		/// Save a <see cref="ZoomState"/> "snapshot" from the specified <see cref="GraphPane"/>
		/// to the this <see cref="ZoomStateStack" />.
		/// </summary>
		/// <param name="state">The <see cref="ZoomState"/> to be added to this stack.</param>
		/// <returns>The <see cref="ZoomState"/> object containing the state information.</returns>
		public ZoomState Push( ZoomState state )
		{
			// The given object is stored by reference, not copied, so later changes to it are also
			// seen in the stack.
			Add( state );
			return state;
		}

		/// <summary>
		/// Pop the <see cref="ZoomState"/> at the "top" of the stack, and
		/// assign it's values to the <see cref="Axis"/> objects in the specified
		/// <see cref="GraphPane"/>.
		/// </summary>
		/// <remarks>The state is restored by calling <see cref="ZoomState.ApplyState"/>,
		/// passing <see cref="GraphPane"/> object as a parameter,
		/// and removing it from the list by calling <see cref="ZoomStateStack.RemoveAt"/>
		/// to remove the "last" item in the stack.
		/// </remarks>
		/// <param name="pane">The <see cref="GraphPane"/> object where the restored state is
		/// applied. Note that this will not generally be the same object where the state was
		/// originally saved.</param>
		/// <returns>The <see cref="ZoomState"/> object containing the state information.</returns>
		public ZoomState Pop( GraphPane pane )
		{
			// On an empty stack nothing is applied to the pane and null is returned.
			if ( !this.IsEmpty )
			{
				ZoomState state = this[this.Count - 1];
				// The entry is removed before it is applied, so it is gone from the stack even if
				// ApplyState throws.
				RemoveAt( this.Count - 1 );

				state.ApplyState( pane );
				return state;
			}
			else
				return null;
		}

		///-----------------------------------------------------------------------
		/// <summary>
		/// Pop all of the <see cref="ZoomState"/>'s off of the stack, and
		/// restore the configuration of the very first (bottom) <see cref="ZoomState"/> in the stack
		///	to the axes of the <see cref="GraphPane"/>.
		/// </summary>
		/// <remarks>This method is generally used to restore the axis scale ranges to the original
		/// state.</remarks>
		/// <param name="pane">The <see cref="GraphPane"/> object where the restored state is
		/// applied.</param>
		/// <returns>The <see cref="ZoomState"/> object containing the state information.</returns>
		///-----------------------------------------------------------------------
		public ZoomState PopAll( GraphPane pane )
		{
			if ( !this.IsEmpty )
			{
				// Index 0 is the oldest entry. For example, with three states saved, this applies
				// the first one and leaves the stack empty, the same end view as three calls to
				// Pop.
				ZoomState state = this[0];
				Clear();

				state.ApplyState( pane );
				return state;
			}
			else
				return null;
		}

		/// <summary>
		/// Gets the value of the <see cref="ZoomState"/> at the "top" of the stack.
		/// This is the current zoom state.
		/// </summary>
		/// <remarks>Note that this function does not actually <see cref="Pop"/> the state
		/// from the "top" of the stack, so the state remains in the stack (see
		/// <see cref="Pop"/> to remove the state from the stack).</remarks>
		public ZoomState Top
		{
			// Returns null when empty instead of letting the indexer throw; the state stays on the
			// stack.
			get	{ return this.IsEmpty ? null : this[this.Count - 1]; }
		}
	}
}
