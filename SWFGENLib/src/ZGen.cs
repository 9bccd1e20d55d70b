/*
 * Declares the managed COM interop types for a component that loads a movie, replaces its images
 * or sound stream, and saves it, and that raises events described by _IZGenEvents. Calls go from a
 * ZGen reference, which C# creates as a ZGenClass, to the component's IZGen methods. Their extern
 * members have no managed body, so the runtime forwards each call to the COM object. Events flow
 * the other way: adding a handler on _IZGenEvents_Event makes the runtime use
 * _IZGenEvents_EventProvider to subscribe to the _IZGenEvents source. Each raised event then
 * reaches the matching delegate type with one IDispatch argument.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SWFGENLib
{
    #region IZGen

    /// <summary>
    /// FDispatchable and FDual mark this as a dual, dispatchable interface. Calls through it bind by
    /// vtable slot, so declaration order must match the component's layout. Do not reorder, insert
    /// or remove members.
    /// </summary>
    [ComImport][Guid("233D5766-FD61-4DA4-82CF-D98EDB2FF354")][TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IZGen
    {
        /// <summary>
        /// movie goes to the component as a BSTR copied from the managed string. No PreserveSig is
        /// set, so a failing HRESULT surfaces as a COMException instead of a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void load([MarshalAs(UnmanagedType.BStr)]string movie);

        /// <summary>
        /// bCompress is an int flag, not a bool. Optional together with DefaultParameterValue lets
        /// C# callers leave it out, in which case 1 is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void save([MarshalAs(UnmanagedType.BStr)]string movie, [In, Optional, DefaultParameterValue(1)]int bCompress);

        /// <summary>
        /// lStartFrame and bAll are plain 32-bit ints passed by value. A caller that omits bAll
        /// passes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetSoundStream([MarshalAs(UnmanagedType.BStr)]string mp3, int lStartFrame, [In, Optional, DefaultParameterValue(0)]int bAll);

        /// <summary>
        /// Unlike save, this takes no path and returns an object marshaled from a VARIANT
        /// (UnmanagedType.Struct on an object). The managed type of the result therefore depends on
        /// what the component stores, and callers must test or cast it. COM interop marshals the
        /// bool as a VARIANT_BOOL by default, so the default true goes over as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(13)]
        object save2([In, Optional, DefaultParameterValue(true)]bool bCompress);

        /// <summary>
        /// [In] matches the default for a by-value string: lickey is copied to the component and
        /// nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Init([In][MarshalAs(UnmanagedType.BStr)]string lickey);

        /// <summary>
        /// movie and image are BSTRs and id is an int. Omitting noscale passes 0, the same default
        /// as ReplaceImage2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void ReplaceImage([MarshalAs(UnmanagedType.BStr)]string movie, int id, [MarshalAs(UnmanagedType.BStr)]string image, [In, Optional, DefaultParameterValue(0)]int noscale);

        /// <summary>
        /// Differs from ReplaceImage in taking inputfile in place of the id and image pair. Its
        /// vtable slot follows ReplaceImage, so the two must stay in this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void ReplaceImage2([MarshalAs(UnmanagedType.BStr)]string movie, [MarshalAs(UnmanagedType.BStr)]string inputfile, [In, Optional, DefaultParameterValue(0)]int noscale);
    }

    #endregion

    #region ZGen

    /// <summary>
    /// Shares its GUID with IZGen, so casting to ZGen queries for the same interface id. CoClass
    /// lets C# code write new ZGen(), which the compiler turns into creating a ZGenClass.
    /// Inheriting _IZGenEvents_Event puts the events on the same reference as the methods.
    /// </summary>
    [ComImport][Guid("233D5766-FD61-4DA4-82CF-D98EDB2FF354")][CoClass(typeof(ZGenClass))]
    public interface ZGen : IZGen, _IZGenEvents_Event
    {
    }

    #endregion

    #region ZGenClass

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface. Event calls are matched only by DispId, so
    /// the ids matter here, not the order. There is no DispId 9, and none should be added unless
    /// the component raises it.
    /// </summary>
    [ComImport][Guid("53D36828-296F-4241-B941-E0052A25A745")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)][TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IZGenEvents
    {
        /// <summary>
        /// Each event method takes one IDispatch argument. A handler receives it as a late-bound
        /// object whose members can be reached through dynamic or IDispatch calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnSubActionGetUrl([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnSubActionGotoFrame([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnSubActionSetTarget([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnSubActionString([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnSubActionFunctionName([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnSubActionParameterName([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnBeforeSubText([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnSubText([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnSubEditText([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void OnSubImage([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OnSubClipName([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void OnSubFrameLabel([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void OnSubBackgroundColor([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

        /// <summary>
        /// DispId 15 is the highest id here. A new event needs an id the component actually raises,
        /// a method here, a delegate, and an event on both _IZGenEvents_Event and ZGenClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void OnSubSound([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated; callers use IZGen.
    /// ComSourceInterfaces takes a double-null-terminated list of event interface names, and its
    /// text must match the namespace-qualified name of _IZGenEvents.
    /// </summary>
    [ComImport][Guid("323B0545-B170-4AFC-920C-6D8F8F195364")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)][ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SWFGENLib._IZGenEvents\0\0")]
    public class ZGenClass : IZGen, ZGen, _IZGenEvents_Event
    {
        /// <summary>
        /// InternalCall on an extern member means the runtime routes the call to the COM object
        /// behind this instance. Each member here must keep the signature, marshaling and DispId of
        /// its IZGen counterpart, or calls made through the class and through the interface would
        /// disagree.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void load([MarshalAs(UnmanagedType.BStr)]string movie);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void save([MarshalAs(UnmanagedType.BStr)]string movie, [In, Optional, DefaultParameterValue(1)]int bCompress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetSoundStream([MarshalAs(UnmanagedType.BStr)]string mp3, int lStartFrame, [In, Optional, DefaultParameterValue(0)]int bAll);

        /// <summary>
        /// Same VARIANT return and VARIANT_BOOL argument as IZGen.save2. The two declarations must
        /// change together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(13)]
        public virtual extern object save2([In, Optional, DefaultParameterValue(true)]bool bCompress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.BStr)]string lickey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void ReplaceImage([MarshalAs(UnmanagedType.BStr)]string movie, int id, [MarshalAs(UnmanagedType.BStr)]string image, [In, Optional, DefaultParameterValue(0)]int noscale);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void ReplaceImage2([MarshalAs(UnmanagedType.BStr)]string movie, [MarshalAs(UnmanagedType.BStr)]string inputfile, [In, Optional, DefaultParameterValue(0)]int noscale);

        /// <summary>
        /// The runtime supplies add and remove for these extern events, using the mapping declared
        /// on _IZGenEvents_Event to connect a sink to the component's _IZGenEvents source.
        /// </summary>
        public virtual extern event _IZGenEvents_OnSubActionGetUrlEventHandler OnSubActionGetUrl;
        public virtual extern event _IZGenEvents_OnSubActionGotoFrameEventHandler OnSubActionGotoFrame;
        public virtual extern event _IZGenEvents_OnSubActionSetTargetEventHandler OnSubActionSetTarget;
        public virtual extern event _IZGenEvents_OnSubActionStringEventHandler OnSubActionString;
        public virtual extern event _IZGenEvents_OnSubActionFunctionNameEventHandler OnSubActionFunctionName;
        public virtual extern event _IZGenEvents_OnSubActionParameterNameEventHandler OnSubActionParameterName;
        public virtual extern event _IZGenEvents_OnBeforeSubTextEventHandler OnBeforeSubText;
        public virtual extern event _IZGenEvents_OnSubTextEventHandler OnSubText;
        public virtual extern event _IZGenEvents_OnSubEditTextEventHandler OnSubEditText;
        public virtual extern event _IZGenEvents_OnSubImageEventHandler OnSubImage;
        public virtual extern event _IZGenEvents_OnSubClipNameEventHandler OnSubClipName;
        public virtual extern event _IZGenEvents_OnSubFrameLabelEventHandler OnSubFrameLabel;
        public virtual extern event _IZGenEvents_OnSubBackgroundColorEventHandler OnSubBackgroundColor;
        /// <summary>
        /// Together with the lines above, this gives fourteen events, one for each _IZGenEvents
        /// method.
        /// </summary>
        public virtual extern event _IZGenEvents_OnSubSoundEventHandler OnSubSound;
    }

    #endregion

    #region _IZGenEvents_Event

    /// <summary>
    /// ComVisible(false) keeps this interface managed-only. ComEventInterface names _IZGenEvents as
    /// the source and _IZGenEvents_EventProvider as the type that carries out subscription for
    /// every event below. FHidden hides the interface from type-library browsers.
    /// </summary>
    [ComVisible(false)][TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_IZGenEvents), typeof(_IZGenEvents_EventProvider))]
    public interface _IZGenEvents_Event
    {
        /// <summary>
        /// Event names and delegate types here mirror the _IZGenEvents methods one to one. An event
        /// added, renamed or removed there has to be changed here, in ZGenClass and among the
        /// delegates as well.
        /// </summary>
        event _IZGenEvents_OnSubActionGetUrlEventHandler OnSubActionGetUrl;
        event _IZGenEvents_OnSubActionGotoFrameEventHandler OnSubActionGotoFrame;
        event _IZGenEvents_OnSubActionSetTargetEventHandler OnSubActionSetTarget;
        event _IZGenEvents_OnSubActionStringEventHandler OnSubActionString;
        event _IZGenEvents_OnSubActionFunctionNameEventHandler OnSubActionFunctionName;
        event _IZGenEvents_OnSubActionParameterNameEventHandler OnSubActionParameterName;
        event _IZGenEvents_OnBeforeSubTextEventHandler OnBeforeSubText;
        event _IZGenEvents_OnSubTextEventHandler OnSubText;
        event _IZGenEvents_OnSubEditTextEventHandler OnSubEditText;
        event _IZGenEvents_OnSubImageEventHandler OnSubImage;
        event _IZGenEvents_OnSubClipNameEventHandler OnSubClipName;
        event _IZGenEvents_OnSubFrameLabelEventHandler OnSubFrameLabel;
        event _IZGenEvents_OnSubBackgroundColorEventHandler OnSubBackgroundColor;
        event _IZGenEvents_OnSubSoundEventHandler OnSubSound;
    }

    #endregion

    #region Delegates

    // Event delegates
    
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnBeforeSubTextEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    /// <summary>
    /// The delegates are ordered alphabetically rather than by DispId. That is harmless, because
    /// each is a separate type and their order carries no meaning.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionFunctionNameEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionGetUrlEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionGotoFrameEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionParameterNameEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionSetTargetEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubActionStringEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubBackgroundColorEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubClipNameEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubEditTextEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubFrameLabelEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubImageEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubSoundEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);
    /// <summary>
    /// Every delegate has the same shape as its _IZGenEvents method, one IDispatch argument and no
    /// return value, so the component's call can be passed straight to subscribed handlers.
    /// ComVisible(false) keeps the delegates out of any exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IZGenEvents_OnSubTextEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pdisp);

    #endregion
}
