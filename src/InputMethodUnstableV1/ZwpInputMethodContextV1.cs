/*
 * Describes the zwp_input_method_context_v1 messages once in ProxyType and gives both ends typed
 * wrappers over them. Client requests on ZwpInputMethodContextV1 and event sends on Server each
 * build a message tagged with an opcode equal to that message's position in the descriptor, then
 * add arguments in the declared order. Incoming traffic goes the other way: Listener turns
 * numbered events into virtual calls on the client, and ServerListener turns numbered requests
 * into abstract calls on the compositor side. Relay lets a client supply delegates instead of
 * subclassing. Opcodes and argument orders in every wrapper must stay in step with ProxyType.
 */
using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.InputMethodUnstableV1
{
	/// <summary>
	/// input method context
	///
	/// Corresponds to a text input on the input method side. An input method context
	/// is created on text input activation on the input method side. It allows
	/// receiving information about the text input from the application via events.
	/// Input method contexts do not keep state after deactivation and should be
	/// destroyed after deactivation is handled.
	///
	/// Text is generally UTF-8 encoded, indices and lengths are in bytes.
	/// </summary>
	public sealed class ZwpInputMethodContextV1 : WlProxy, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Listener for events.
		/// </summary>
		public abstract class Listener : IWlEventsListener
		{
			/// <summary>
			/// The plain surrounding text around the input position. Cursor and anchor are byte
			/// positions relative to the beginning of the text.
			/// </summary>
			protected virtual void SurroundingText(ZwpInputMethodContextV1 eventSender, string text, uint cursor, uint anchor) { }

			/// <summary>
			/// Receives the reset event, which has no arguments. The base implementation does
			/// nothing, like the other handlers here, so a subclass overrides only the events it
			/// needs.
			/// </summary>
			protected virtual void Reset(ZwpInputMethodContextV1 eventSender) { }

			/// <summary>
			/// Hint and purpose arrive as raw uint values from argument slots 0 and 1 of
			/// content_type; no enum conversion is done here.
			/// </summary>
			protected virtual void ContentType(ZwpInputMethodContextV1 eventSender, uint hint, uint purpose) { }

			/// <summary>
			/// Gets button and then index from invoke_action, each read as UInt32 to match the
			/// descriptor.
			/// </summary>
			protected virtual void InvokeAction(ZwpInputMethodContextV1 eventSender, uint button, uint index) { }

			/// <summary>
			/// Receives the single UInt32 argument of commit_state.
			/// </summary>
			protected virtual void CommitState(ZwpInputMethodContextV1 eventSender, uint serial) { }

			/// <summary>
			/// Receives the language string of preferred_language, read from argument slot 0.
			/// </summary>
			protected virtual void PreferredLanguage(ZwpInputMethodContextV1 eventSender, string language) { }

			/// <summary>
			/// Routes an incoming event to the matching virtual method. Casting Sender throws
			/// InvalidCastException if this listener is attached to a proxy of another type.
			/// </summary>
			void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
			{
				// An opcode outside 0 to 5 matches no case, so the event is dropped without a call
				// or an exception.
				switch (arguments.Opcode)
				{
					// Opcodes follow the order of the AddEvent calls in ProxyType.
					case 0:
						// Argument slots follow the surrounding_text descriptor: slot 0 is the
						// string, and slots 1 and 2 are cursor and anchor. For the text "héllo"
						// with the cursor after the é, cursor is 3, because h takes one UTF-8 byte
						// and é takes two.
						SurroundingText((ZwpInputMethodContextV1)arguments.Sender, arguments.GetString(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
						break;
					case 1:
						Reset((ZwpInputMethodContextV1)arguments.Sender);
						break;
					case 2:
						ContentType((ZwpInputMethodContextV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
						break;
					case 3:
						InvokeAction((ZwpInputMethodContextV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
						break;
					case 4:
						CommitState((ZwpInputMethodContextV1)arguments.Sender, arguments.GetUInt32(0));
						break;
					case 5:
						PreferredLanguage((ZwpInputMethodContextV1)arguments.Sender, arguments.GetString(0));
						break;
				}
			}

			/// <summary>
			/// Protected, so a Listener can only be created through a subclass such as Relay.
			/// </summary>
			protected Listener() { }

			/// <summary>
			/// Forwards each event to an optional delegate, so handlers can be set in an object
			/// initializer instead of by overriding methods.
			/// </summary>
			public sealed class Relay : Listener
			{
				public delegate void SurroundingTextDelegate(ZwpInputMethodContextV1 eventSender, string text, uint cursor, uint anchor);

				/// <summary>
				/// Init-only, so the handler is fixed once the Relay is built; if it is never set
				/// it stays null.
				/// </summary>
				public SurroundingTextDelegate OnSurroundingText { get; init; }

				/// <summary>
				/// The null-conditional call turns an event with no handler into a no-op rather
				/// than a NullReferenceException. The other overrides below work the same way.
				/// </summary>
				protected override void SurroundingText(ZwpInputMethodContextV1 eventSender, string text, uint cursor, uint anchor) => OnSurroundingText?.Invoke(eventSender, text, cursor, anchor);

				public delegate void ResetDelegate(ZwpInputMethodContextV1 eventSender);

				public ResetDelegate OnReset { get; init; }

				protected override void Reset(ZwpInputMethodContextV1 eventSender) => OnReset?.Invoke(eventSender);

				public delegate void ContentTypeDelegate(ZwpInputMethodContextV1 eventSender, uint hint, uint purpose);

				public ContentTypeDelegate OnContentType { get; init; }

				protected override void ContentType(ZwpInputMethodContextV1 eventSender, uint hint, uint purpose) => OnContentType?.Invoke(eventSender, hint, purpose);

				public delegate void InvokeActionDelegate(ZwpInputMethodContextV1 eventSender, uint button, uint index);

				public InvokeActionDelegate OnInvokeAction { get; init; }

				protected override void InvokeAction(ZwpInputMethodContextV1 eventSender, uint button, uint index) => OnInvokeAction?.Invoke(eventSender, button, index);

				public delegate void CommitStateDelegate(ZwpInputMethodContextV1 eventSender, uint serial);

				public CommitStateDelegate OnCommitState { get; init; }

				protected override void CommitState(ZwpInputMethodContextV1 eventSender, uint serial) => OnCommitState?.Invoke(eventSender, serial);

				public delegate void PreferredLanguageDelegate(ZwpInputMethodContextV1 eventSender, string language);

				public PreferredLanguageDelegate OnPreferredLanguage { get; init; }

				protected override void PreferredLanguage(ZwpInputMethodContextV1 eventSender, string language) => OnPreferredLanguage?.Invoke(eventSender, language);

				public Relay() { }
			}
		}

		/// <summary>
		/// Binds a registry global with the given name and version to a new ZwpInputMethodContextV1
		/// by passing every argument to the generic registry Bind. The listener and queue are
		/// nullable and may be omitted.
		/// </summary>
		public static ZwpInputMethodContextV1 Bind(Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
			registry.Bind<ZwpInputMethodContextV1>(name, version, eventsListener, dispatchOnQueue);

		/// <summary>
		/// Sends destroy, opcode 0, with no arguments; ProxyType marks this message as the
		/// destructor.
		/// </summary>
		public void Destroy()
		{
			// The using declaration disposes the call builder when the method returns, after
			// Invoke has run.
			using var call = WaylandCallBuilder.Create(this, 0);
			call.Invoke();
		}

		/// <summary>
		/// Send the commit string text for insertion to the application. Any previously set
		/// composing text will be removed.
		/// </summary>
		public void CommitString(uint serial, string text)
		{
			// Opcode 1 selects commit_string. For CommitString(5, "abc") the message carries
			// UInt32 5 and then String "abc", the order the descriptor declares and that
			// ServerListener case 1 reads back with GetUInt32(0) and GetString(1).
			using var call = WaylandCallBuilder.Create(this, 1);
			call.Arg(serial);
			call.Arg(text);
			call.Invoke();
		}

		/// <summary>
		/// Send the pre-edit string text to the application text input. The commit text can be
		/// used to replace the pre-edit text on reset.
		/// </summary>
		public void PreeditString(uint serial, string text, string commit)
		{
			// Opcode 2 carries serial, text and commit in that order. Swapping the two strings
			// would go unnoticed, because both are declared as String.
			using var call = WaylandCallBuilder.Create(this, 2);
			call.Arg(serial);
			call.Arg(text);
			call.Arg(commit);
			call.Invoke();
		}

		/// <summary>
		/// Set the styling information on composing text, for length bytes from index.
		/// </summary>
		public void PreeditStyling(uint index, uint length, uint style)
		{
			// Opcode 3 takes three uints. Index and length count bytes, so styling the é in
			// composing text "héllo" uses index 1 and length 2.
			using var call = WaylandCallBuilder.Create(this, 3);
			call.Arg(index);
			call.Arg(length);
			call.Arg(style);
			call.Invoke();
		}

		/// <summary>
		/// Set the cursor position inside the composing text; a negative index hides it.
		/// </summary>
		public void PreeditCursor(int index)
		{
			// Opcode 4 sends the index as a signed Int32, the only argument of preedit_cursor, so
			// negative values are carried unchanged.
			using var call = WaylandCallBuilder.Create(this, 4);
			call.Arg(index);
			call.Invoke();
		}

		/// <summary>
		/// Remove the surrounding text.
		/// </summary>
		public void DeleteSurroundingText(int index, uint length)
		{
			// Opcode 5 sends index as a signed Int32 and length as a UInt32, matching the
			// delete_surrounding_text descriptor. The index may therefore be negative, but the
			// length cannot.
			using var call = WaylandCallBuilder.Create(this, 5);
			call.Arg(index);
			call.Arg(length);
			call.Invoke();
		}

		/// <summary>
		/// Set the cursor and anchor to a new position.
		/// </summary>
		public void CursorPosition(int index, int anchor)
		{
			// Opcode 6 sends index and then anchor, both as signed Int32.
			using var call = WaylandCallBuilder.Create(this, 6);
			call.Arg(index);
			call.Arg(anchor);
			call.Invoke();
		}

		/// <summary>
		/// Sends the bytes of map as the single Array argument of modifiers_map, opcode 7. Because
		/// the parameter is a span, callers can pass a slice of a larger buffer without copying it
		/// into a new array first.
		/// </summary>
		public void ModifiersMap(ReadOnlySpan<byte> map)
		{
			using var call = WaylandCallBuilder.Create(this, 7);
			call.Arg(map);
			call.Invoke();
		}

		/// <summary>
		/// Notify when a key event was sent. Sym is an XKB keysym, state is a wl_keyboard
		/// key_state.
		/// </summary>
		public void Keysym(uint serial, uint time, uint sym, uint state, uint modifiers)
		{
			// Opcode 8 takes five uints in the order serial, time, sym, state, modifiers.
			// ServerListener case 8 reads them back from slots 0 to 4 in the same order.
			using var call = WaylandCallBuilder.Create(this, 8);
			call.Arg(serial);
			call.Arg(time);
			call.Arg(sym);
			call.Arg(state);
			call.Arg(modifiers);
			call.Invoke();
		}

		/// <summary>
		/// Allow an input method to receive hardware keyboard input and process key events to
		/// generate text events.
		/// </summary>
		public Wayland.WlKeyboard GrabKeyboard(Wayland.WlKeyboard.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
		{
			// Opcode 9 creates a new object. ArgNewId fills the new_id argument declared with
			// WlKeyboard.ProxyType, and InvokeNewId sends the request and returns a WlKeyboard.
			// The optional listener and queue are passed on for that keyboard's events.
			using var call = WaylandCallBuilder.Create(this, 9);
			call.ArgNewId();
			return call.InvokeNewId<Wayland.WlKeyboard>(eventsListener, dispatchOnQueue);
		}

		/// <summary>
		/// Forward a wl_keyboard::key event to the client that was not processed by the input
		/// method itself.
		/// </summary>
		public void Key(uint serial, uint time, uint key, uint state)
		{
			// Opcode 10 forwards key with serial, time, key and state, in the order of the key
			// descriptor.
			using var call = WaylandCallBuilder.Create(this, 10);
			call.Arg(serial);
			call.Arg(time);
			call.Arg(key);
			call.Arg(state);
			call.Invoke();
		}

		/// <summary>
		/// Forward a wl_keyboard::modifiers event to the client that was not processed by the
		/// input method itself.
		/// </summary>
		public void Modifiers(uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group)
		{
			// Opcode 11 sends the serial, then the depressed, latched and locked modifier masks,
			// then the group. The three masks share one type, so only the parameter names keep
			// them in the right order.
			using var call = WaylandCallBuilder.Create(this, 11);
			call.Arg(serial);
			call.Arg(modsDepressed);
			call.Arg(modsLatched);
			call.Arg(modsLocked);
			call.Arg(group);
			call.Invoke();
		}

		/// <summary>
		/// Sends the serial and the language string as the language request, opcode 12.
		/// </summary>
		public void Language(uint serial, string language)
		{
			using var call = WaylandCallBuilder.Create(this, 12);
			call.Arg(serial);
			call.Arg(language);
			call.Invoke();
		}

		/// <summary>
		/// Sends the serial and the direction as text_direction, opcode 13; the direction is sent
		/// as a raw uint.
		/// </summary>
		public void TextDirection(uint serial, uint direction)
		{
			using var call = WaylandCallBuilder.Create(this, 13);
			call.Arg(serial);
			call.Arg(direction);
			call.Invoke();
		}

		/// <summary>
		/// Private, so outside this class a proxy can only be created through the factory lambda
		/// that ProxyType registers.
		/// </summary>
		private ZwpInputMethodContextV1(WlProxyCreationContext context) : base(context) { }

		/// <summary>
		/// Wraps an existing native proxy handle, passing ownsHandle and the listener through to
		/// WlProxy.Import. The result is cast back because the descriptor's factory builds this
		/// type.
		/// </summary>
		public static ZwpInputMethodContextV1 Import(Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
			(ZwpInputMethodContextV1)WlProxy.Import(
				ProxyType,
				display,
				queue,
				handle,
				ownsHandle,
				listener);

		/// <summary>
		/// One descriptor defines the protocol for both sides. The position of each AddMethod is
		/// that request's opcode, from destroy at 0 to text_direction at 13, and the position of
		/// each AddEvent is that event's opcode, from surrounding_text at 0 to preferred_language
		/// at 5. Inserting or reordering an entry shifts every later opcode and breaks the
		/// hard-coded numbers in the wrappers and listeners. The type and factory pairs after Build
		/// tie the descriptor to the client class and to Server.
		/// </summary>
		public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
			WlInterfaceDescription
				.Create("zwp_input_method_context_v1", 1)
				.AddMethod(
					WlMessageDescription.Create("destroy")
						.IsDestructor()
						.Build())
				.AddMethod(
					WlMessageDescription.Create("commit_string")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.String)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("preedit_string")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.String)
						.Add(WlMessageArgumentDescription.String)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("preedit_styling")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("preedit_cursor")
						.Add(WlMessageArgumentDescription.Int32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("delete_surrounding_text")
						.Add(WlMessageArgumentDescription.Int32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("cursor_position")
						.Add(WlMessageArgumentDescription.Int32)
						.Add(WlMessageArgumentDescription.Int32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("modifiers_map")
						.Add(WlMessageArgumentDescription.Array)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("keysym")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("grab_keyboard")
						.Add(WlMessageArgumentDescription.NewId(Wayland.WlKeyboard.ProxyType))
						.Build())
				.AddMethod(
					WlMessageDescription.Create("key")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("modifiers")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("language")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.String)
						.Build())
				.AddMethod(
					WlMessageDescription.Create("text_direction")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddEvent(
					WlMessageDescription.Create("surrounding_text")
						.Add(WlMessageArgumentDescription.String)
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddEvent(
					WlMessageDescription.Create("reset")
						.Build())
				.AddEvent(
					WlMessageDescription.Create("content_type")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddEvent(
					WlMessageDescription.Create("invoke_action")
						.Add(WlMessageArgumentDescription.UInt32)
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddEvent(
					WlMessageDescription.Create("commit_state")
						.Add(WlMessageArgumentDescription.UInt32)
						.Build())
				.AddEvent(
					WlMessageDescription.Create("preferred_language")
						.Add(WlMessageArgumentDescription.String)
						.Build())
				.Build(),
			typeof(ZwpInputMethodContextV1),
			static (ctx) => new ZwpInputMethodContextV1(ctx),
			false,
			typeof(Server),
			static (ctx) => new Server(ctx)
		);

		/// <summary>
		/// Compositor-side handle for a client's context object. Its methods send the six events,
		/// and their opcodes match the AddEvent order in ProxyType.
		/// </summary>
		public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
		{
			/// <summary>
			/// Hides the base property with the same descriptor the client class uses, so both ends
			/// share one message table.
			/// </summary>
			public static new WlProxyTypeDescriptor ProxyType => ZwpInputMethodContextV1.ProxyType;

			/// <summary>
			/// Internal, so code outside this assembly gets Server instances from the factory
			/// registered in ProxyType.
			/// </summary>
			internal Server(WlResourceCreationContext context) : base(context) { }

			/// <summary>
			/// Sends surrounding_text, event 0. Cursor and anchor are byte offsets into the UTF-8
			/// form of text, not character counts.
			/// </summary>
			public void SurroundingText(string text, uint cursor, uint anchor)
			{
				using var call = WaylandCallBuilder.Create(this, 0);
				call.Arg(text);
				call.Arg(cursor);
				call.Arg(anchor);
				call.Invoke();
			}

			public void Reset()
			{
				using var call = WaylandCallBuilder.Create(this, 1);
				call.Invoke();
			}

			/// <summary>
			/// Sends hint and purpose as event 2, content_type, in the order that Listener case 2
			/// reads them.
			/// </summary>
			public void ContentType(uint hint, uint purpose)
			{
				using var call = WaylandCallBuilder.Create(this, 2);
				call.Arg(hint);
				call.Arg(purpose);
				call.Invoke();
			}

			/// <summary>
			/// Event 3 carries button and then index.
			/// </summary>
			public void InvokeAction(uint button, uint index)
			{
				using var call = WaylandCallBuilder.Create(this, 3);
				call.Arg(button);
				call.Arg(index);
				call.Invoke();
			}

			public void CommitState(uint serial)
			{
				using var call = WaylandCallBuilder.Create(this, 4);
				call.Arg(serial);
				call.Invoke();
			}

			public void PreferredLanguage(string language)
			{
				using var call = WaylandCallBuilder.Create(this, 5);
				call.Arg(language);
				call.Invoke();
			}
		}

		/// <summary>
		/// Compositor-side counterpart to Listener. Each request becomes an abstract call, so a
		/// subclass has to implement every one, including Destroy.
		/// </summary>
		public abstract class ServerListener : IWlEventsListener
		{
			/// <summary>
			/// Called for opcode 0, the request that ProxyType marks as the destructor.
			/// </summary>
			protected abstract void Destroy(ZwpInputMethodContextV1.Server resource);

			protected abstract void CommitString(ZwpInputMethodContextV1.Server resource, uint serial, string text);

			protected abstract void PreeditString(ZwpInputMethodContextV1.Server resource, uint serial, string text, string commit);

			protected abstract void PreeditStyling(ZwpInputMethodContextV1.Server resource, uint index, uint length, uint style);

			protected abstract void PreeditCursor(ZwpInputMethodContextV1.Server resource, int index);

			protected abstract void DeleteSurroundingText(ZwpInputMethodContextV1.Server resource, int index, uint length);

			protected abstract void CursorPosition(ZwpInputMethodContextV1.Server resource, int index, int anchor);

			/// <summary>
			/// The span refers to the incoming message; copy it to keep it after the call.
			/// </summary>
			protected abstract void ModifiersMap(ZwpInputMethodContextV1.Server resource, ReadOnlySpan<byte> map);

			protected abstract void Keysym(ZwpInputMethodContextV1.Server resource, uint serial, uint time, uint sym, uint state, uint modifiers);

			/// <summary>
			/// Gets the new_id of grab_keyboard as a typed NewId tied to WlKeyboard.Server and
			/// WlKeyboard.ServerListener, read from argument slot 0 by GetServerNewId.
			/// </summary>
			protected abstract void GrabKeyboard(ZwpInputMethodContextV1.Server resource, NewId<Wayland.WlKeyboard.Server, Wayland.WlKeyboard.ServerListener> keyboard);

			protected abstract void Key(ZwpInputMethodContextV1.Server resource, uint serial, uint time, uint key, uint state);

			protected abstract void Modifiers(ZwpInputMethodContextV1.Server resource, uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group);

			protected abstract void Language(ZwpInputMethodContextV1.Server resource, uint serial, string language);

			protected abstract void TextDirection(ZwpInputMethodContextV1.Server resource, uint serial, uint direction);

			/// <summary>
			/// Casts the sender once, before the switch, so a listener attached to a resource of
			/// another type throws InvalidCastException even for an unknown opcode. Opcodes above
			/// 13 match no case and are ignored.
			/// </summary>
			void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
			{
				var resource = (ZwpInputMethodContextV1.Server)arguments.Sender;
				switch (arguments.Opcode)
				{
					// Opcodes follow the order of the AddMethod calls in ProxyType.
					case 0:
						Destroy(resource);
						break;
					case 1:
						CommitString(resource, arguments.GetUInt32(0), arguments.GetString(1));
						break;
					case 2:
						PreeditString(resource, arguments.GetUInt32(0), arguments.GetString(1), arguments.GetString(2));
						break;
					case 3:
						PreeditStyling(resource, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
						break;
					case 4:
						// preedit_cursor is the first request here with a signed argument, so it
						// is read with GetInt32 to match the Int32 entry in the descriptor.
						PreeditCursor(resource, arguments.GetInt32(0));
						break;
					case 5:
						DeleteSurroundingText(resource, arguments.GetInt32(0), arguments.GetUInt32(1));
						break;
					case 6:
						CursorPosition(resource, arguments.GetInt32(0), arguments.GetInt32(1));
						break;
					case 7:
						// The Array argument of modifiers_map is read as bytes with GetArray<byte>
						// and passed on as a span.
						ModifiersMap(resource, arguments.GetArray<byte>(0));
						break;
					case 8:
						Keysym(resource, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2), arguments.GetUInt32(3), arguments.GetUInt32(4));
						break;
					case 9:
						// The client side gets a finished WlKeyboard from InvokeNewId. The server
						// receives only the typed new id, and creating the keyboard resource is
						// left to the implementation.
						GrabKeyboard(resource, arguments.GetServerNewId<Wayland.WlKeyboard.Server, Wayland.WlKeyboard.ServerListener>(0));
						break;
					case 10:
						Key(resource, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2), arguments.GetUInt32(3));
						break;
					case 11:
						Modifiers(resource, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2), arguments.GetUInt32(3), arguments.GetUInt32(4));
						break;
					case 12:
						Language(resource, arguments.GetUInt32(0), arguments.GetString(1));
						break;
					case 13:
						TextDirection(resource, arguments.GetUInt32(0), arguments.GetUInt32(1));
						break;
				}
			}

			/// <summary>
			/// Protected, so a ServerListener exists only as a subclass that implements every
			/// request.
			/// </summary>
			protected ServerListener() { }
		}
	}
}
