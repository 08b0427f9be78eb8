/*
 * Provides runtime support and native interop for an SDL program that draws sprites, reads input
 * and resolves collisions, with its objects living in unmanaged memory and reached through raw
 * pointers at fixed byte offsets. The load half works like this: Initialize counts the app domain
 * and keeps a failure message in a GCHandle-backed string root, and DomainUnload or Cleanup
 * decrement that count and tear down process-wide state when it reaches zero. The vector helpers
 * keep begin, end and capacity pointers at +4, +8 and +12 and divide spans by the element size
 * (16, 28, 48 or 84 bytes) to get counts; assignment either reuses, extends or reallocates
 * storage. Entity, physics, graphics, joystick and input methods read and write fixed offsets, so
 * every offset here must match all other code touching the same memory. After any change to an
 * entity's position or size, Move must run so that the blocks' sprite coordinates follow.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
	/// so a pointer taken to them stays valid. This field is the once-only gate for DomainUnload:
	/// Interlocked.Exchange flips it from 0 to 1, and only the caller that saw 0 runs the teardown.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Progress state for per-app-domain setup; ResetPerAppDomainState returns it to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedNative;

	/// <summary>
	/// DomainUnload does nothing while this is 0. ResetInitialized puts it back to 0, after which
	/// unload events are ignored until it is set again.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedVtables;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedPerProcess;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain sets it to
	/// 32 for a 128-byte block, which is one 4-byte slot per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// GetRootHandle reads the first int of a root like this one as a GCHandle value, where 0 means
	/// no handle.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.ObjectRoot appDomainRoot;

	// The exit lists hold delegate*<void> entries but are typed void*: Mono's JIT cannot compile a
	// pointer to a function pointer.
	[FixedAddressValueType]
	internal static void* __onexitbegin_app_domain;

	/// <summary>
	/// Equals __onexitbegin_app_domain while the list is empty, which is how _initatexit_app_domain
	/// leaves it.
	/// </summary>
	[FixedAddressValueType]
	internal static void* __onexitend_app_domain;

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _getFiberPtrId();

	[DllImport("msvcr90.dll", EntryPoint = "msvc__amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("kernel32.dll", EntryPoint = "kernel32_Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// Wraps a load failure in a FileLoadException that carries the message, with the original
	/// exception as the inner exception. Initialize passes the message currently held in the string
	/// root.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static void ThrowModuleLoadException(string p0, Exception p1)
	{
		throw new System.IO.FileLoadException(p0, p1);
	}

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static void ThrowModuleLoadException(string p0)
	{
		throw new System.IO.FileLoadException(p0);
	}

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static void RaiseModuleError()
	{
		throw new InvalidOperationException("Managed code cannot run while the native loader is initializing the module.");
	}

	/// <summary>
	/// Builds the exception for a failure during cleanup. The message comes from p1, the cleanup
	/// failure, and p0, the earlier load failure, becomes the inner exception. Cleanup passes null
	/// for p1 when a non-Exception object was thrown, which leaves the message null.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static void ThrowNestedModuleLoadException(Exception p0, Exception p1)
	{
		throw new System.IO.FileLoadException(p1?.Message, p0);
	}

	/// <summary>
	/// Hooks the same handler to both DomainUnload and ProcessExit. Because both can fire,
	/// DomainUnload relies on the exchange on `uninitialized` to run its body once.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static void RegisterModuleUninitializer(EventHandler p0)
	{
		AppDomain.CurrentDomain.DomainUnload += p0;
		AppDomain.CurrentDomain.ProcessExit += p0;
	}

	[DllImport("msvcr90.dll", EntryPoint = "msvc__cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("msvcr90.dll", EntryPoint = "msvc_terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[DllImport("msvcr90.dll", EntryPoint = "msvc___FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ConstructStringCopy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.basic_string* ConstructString(std.basic_string* p0, std.basic_string* p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_DestroyString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyString(std.basic_string* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_GetStringData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* GetStringData(std.basic_string* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ConstructStringFromChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.basic_string* ConstructString(std.basic_string* p0, sbyte* p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* @new(uint p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc___CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("msvcr90.dll", EntryPoint = "msvc___CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxDetectRethrow(void* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc__CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc___CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void delete(void* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc___CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_FreeNative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void FreeNative(void* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc__invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("msvcr90.dll", EntryPoint = "msvc___CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_ConstructExceptionCopy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* ConstructException(std.exception* p0, std.exception* p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_ConstructExceptionFromChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* ConstructException(std.exception* p0, sbyte** p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_ConstructException", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* ConstructException(std.exception* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_DestroyException", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyException(std.exception* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_GetExceptionMessage", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* GetExceptionMessage(std.exception* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_GetCStringLength", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetCStringLength(sbyte* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_CompareInts", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool CompareInts(int* p0, int* p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_IsStreamGood", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsStreamGood(std.ios_base* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_IsStreamFailed", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsStreamFailed(std.ios_base* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_GetStreamFlags", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetStreamFlags(std.ios_base* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_StreamWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int StreamWidth(std.ios_base* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_SetStreamWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int StreamWidth(std.ios_base* p0, int p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_EndLine", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ostream* EndLine(std.ostream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_DestroyFileStream", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyFileStream(std.ifstream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ConstructString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.basic_string* ConstructString(std.basic_string* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_SetStreamState", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetStreamState(std.ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_GetStreamBuffer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.streambuf* GetStreamBuffer(std.ios* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_FlushStream", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ostream* FlushStream(std.ostream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ReadInt", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.istream* ReadInt(std.istream* p0, int* p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ConstructFileStream", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ifstream* ConstructFileStream(std.ifstream* p0, sbyte* p1, int p2, int p3, int p4);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_IsFileOpen", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsFileOpen(std.ifstream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_CloseFile", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CloseFile(std.ifstream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_PutChar", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int PutChar(std.streambuf* p0, sbyte p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_LockBuffer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void LockBuffer(std.streambuf* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_UnlockBuffer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void UnlockBuffer(std.streambuf* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_GetTiedStream", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ostream* GetTiedStream(std.ios* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_FinishOutput", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void FinishOutput(std.ostream* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_PutChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int PutChars(std.streambuf* p0, sbyte* p1, int p2);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_GetFillChar", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte GetFillChar(std.ios* p0);

	[DllImport("msvcr90.dll", EntryPoint = "msvc_strcat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int strcat_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ReadString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.istream* ReadString(std.istream* p0, std.basic_string* p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_IsUncaughtException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsUncaughtException();

	[DllImport("msvcp90.dll", EntryPoint = "msvc_ReadLine", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.istream* ReadLine(std.istream* p0, std.basic_string* p1);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_StringEquals", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool StringEquals(std.basic_string* p0, sbyte* p1);

	[DllImport("SDL.dll", EntryPoint = "SDL_NumJoysticks", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_NumJoysticks();

	[DllImport("msvcr90.dll", EntryPoint = "msvc_vsprintf_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

	[DllImport("SDL.dll", EntryPoint = "SDL_FreeSurface", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_FreeSurface(SDL_Surface* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_Quit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_Quit();

	[DllImport("msvcr90.dll", EntryPoint = "msvc_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void exit(int p0);

	[DllImport("SDL_image.dll", EntryPoint = "IMG_Load", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern SDL_Surface* IMG_Load(sbyte* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_Flip", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_Flip(SDL_Surface* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_MapRGB", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SDL_MapRGB(SDL_PixelFormat* p0, byte p1, byte p2, byte p3);

	[DllImport("SDL.dll", EntryPoint = "SDL_SetColorKey", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_SetColorKey(SDL_Surface* p0, uint p1, uint p2);

	[DllImport("SDL.dll", EntryPoint = "SDL_GetError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* SDL_GetError();

	[DllImport("SDL.dll", EntryPoint = "SDL_GetTicks", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SDL_GetTicks();

	/// <summary>
	/// SDL writes the clipped destination back into the rect passed as the last argument, so after
	/// a call that rect holds the area that was actually drawn.
	/// </summary>
	[DllImport("SDL.dll", EntryPoint = "SDL_UpperBlit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_UpperBlit(SDL_Surface* p0, SDL_Rect* p1, SDL_Surface* p2, SDL_Rect* p3);

	[DllImport("SDL.dll", EntryPoint = "SDL_UnlockSurface", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_UnlockSurface(SDL_Surface* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_LockSurface", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_LockSurface(SDL_Surface* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_Delay", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_Delay(uint p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_WM_SetCaption", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_WM_SetCaption(sbyte* p0, sbyte* p1);

	[DllImport("msvcr90.dll", EntryPoint = "msvc___iob_func", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern _iobuf* __iob_func();

	[DllImport("SDL.dll", EntryPoint = "SDL_SetVideoMode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern SDL_Surface* SDL_SetVideoMode(int p0, int p1, int p2, uint p3);

	[DllImport("SDL.dll", EntryPoint = "SDL_DisplayFormat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern SDL_Surface* SDL_DisplayFormat(SDL_Surface* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_Init", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_Init(uint p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_WM_SetIcon", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_WM_SetIcon(SDL_Surface* p0, byte* p1);

	[DllImport("SDL.dll", EntryPoint = "SDL_JoystickOpen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern _SDL_Joystick* SDL_JoystickOpen(int p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_JoystickClose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SDL_JoystickClose(_SDL_Joystick* p0);

	[DllImport("SDL.dll", EntryPoint = "SDL_JoystickGetButton", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern byte SDL_JoystickGetButton(_SDL_Joystick* p0, int p1);

	[DllImport("SDL.dll", EntryPoint = "SDL_JoystickGetAxis", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern short SDL_JoystickGetAxis(_SDL_Joystick* p0, int p1);

	[DllImport("SDL.dll", EntryPoint = "SDL_JoystickNumAxes", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_JoystickNumAxes(_SDL_Joystick* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* AllocateNative(uint p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_WriteInt", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ostream* WriteInt(std.ostream* p0, int p1);

	/// <summary>
	/// The returned mask has one bit per held button: 1 for left, 2 for middle and 4 for right. The
	/// two pointers receive the cursor position when they are not null.
	/// </summary>
	[DllImport("SDL.dll", EntryPoint = "SDL_GetMouseState", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern byte SDL_GetMouseState(int* p0, int* p1);

	/// <summary>
	/// Returns 1 and fills the buffer when an event was pending. Returns 0 and leaves the buffer
	/// alone when the queue was empty.
	/// </summary>
	[DllImport("SDL.dll", EntryPoint = "SDL_PollEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SDL_PollEvent(SDL_Event* p0);

	[DllImport("msvcp90.dll", EntryPoint = "msvc_WriteString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.ostream* WriteString(std.ostream* p0, std.basic_string* p1);

	/// <summary>
	/// Decides from the two loader reason codes whether managed code may run now. When
	/// __native_dllmain_reason is uint.MaxValue the result is true at once. Otherwise, a
	/// __native_vcclrit_reason other than uint.MaxValue also gives true. Failing both, the result
	/// is true only when the dllmain reason is neither 1 nor 0, the Windows DLL_PROCESS_ATTACH and
	/// DLL_PROCESS_DETACH codes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int num;
		if (__native_dllmain_reason == 4294967295U)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if ((byte)num == 0)
		{
			return true;
		}
		int num2;
		if (__native_vcclrit_reason == 4294967295U)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return true;
		}
		int num3;
		// Example: a dllmain reason of 1 with the vcclrit reason still at uint.MaxValue makes num3
		// 0, so the method returns false.
		if ((byte)((__native_dllmain_reason == 1U) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0U) ? 1 : 0) == 0)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		return (byte)num3 != 0;
	}

	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when per-process setup exists but has not run in the default domain. Also true when
	/// native setup exists, has not run in the default domain, and the native startup state is
	/// still uninitialized. The per-process test is checked first, so the native test decides only
	/// when per-process setup is done or absent.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int num;
		if (HasPerProcess() && !Module1.defaultDomainInitializedPerProcess)
		{
			num = 1;
		}
		else if (HasNative() && !Module1.defaultDomainInitializedNative && __native_startup_state == __enative_startup_state.uninitialized)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Each reset helper returns one piece of load state to its starting value. After
	/// ResetInitialized, DomainUnload does nothing.
	/// </summary>
	internal static void ResetInitialized()
	{
		Module1.initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Module1.uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		Module1.isDefaultDomain = false;
	}

	internal static void ResetVtablesState()
	{
		Module1.initializedVtables = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetNativeState()
	{
		Module1.initializedNative = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetPerProcessState()
	{
		Module1.initializedPerProcess = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetPerAppDomainState()
	{
		Module1.initializedPerAppDomain = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	/// <summary>
	/// Stores this step's failure message in the string root before the call. Any handler that
	/// reads the root with GetRootString after InitializeDefaultDomain throws therefore gets the
	/// message for default-domain setup.
	/// </summary>
	internal static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* _this)
	{
		Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}

	/// <summary>
	/// Same pattern as the other setup steps: the root gets this step's message first, then
	/// DomainUnload is registered for both unload events.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* _this)
	{
		Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
	}

	/// <summary>
	/// Runs only the app-domain exit callbacks; the process-wide teardown lives in
	/// UninitializeDefaultDomain.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Tears down process-wide state: runs the process exit callbacks, then clears the per-process
	/// flag. _cexit runs and the native startup state is reset only when nativeStartedHere is set,
	/// so a C runtime started elsewhere is left running. The native-initialized flag is cleared in
	/// both cases.
	/// </summary>
	internal static int UninitializeDefaultDomain(void* cookie)
	{
		Module1._exit_callback();
		Module1.defaultDomainInitializedPerProcess = false;
		if (Module1.nativeStartedHere)
		{
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.uninitialized;
			Module1.nativeStartedHere = false;
		}
		Module1.defaultDomainInitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs its body once per domain, however many of the registered events fire. The domain count
	/// is decremented before the app-domain callbacks run, and the domain that takes it to zero
	/// then also runs the process-wide teardown. Per-domain cleanup therefore always comes before
	/// the process-wide step.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Example: DomainUnload fires, Exchange returns 0 and the body runs; when ProcessExit
		// fires later, Exchange returns 1 and nothing happens.
		if (Module1.initialized != 0 && Interlocked.Exchange(ref Module1.uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref Module1.domainCount) == 0;
			Module1._app_exit_callback();
			if (flag)
			{
				Module1.UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes Initialize's increment after a failed load. Any exception raised during teardown is
	/// rethrown as a nested FileLoadException that keeps the original load failure as its inner
	/// exception, so the first cause is not lost.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* _this, Exception innerException)
	{
		try
		{
			// Decrementing first lets the last domain see a count of zero, so it also runs the
			// default-domain teardown after its own.
			bool flag = Interlocked.Decrement(ref Module1.domainCount) == 0;
			Module1.UninitializeAppDomain();
			if (flag)
			{
				Module1.UninitializeDefaultDomain();
			}
		}
		catch (Exception ex)
		{
			Module1.ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			Module1.ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Counts this domain, then runs the real initialization. On any failure it undoes the count
	/// through Cleanup, but only if the increment happened. It then throws a FileLoadException
	/// whose message is whatever the string root holds at that moment, and each setup step updates
	/// the root before it runs.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* _this)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load.\n");
			// The increment and the flag assignment sit in the finally of an empty try inside a
			// constrained region, so an asynchronous interruption cannot separate them. The flag
			// then tells the handlers exactly whether the count has to be undone.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.domainCount);
				flag = true;
			}
			Module1._Initialize(_this);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Module1.Cleanup(_this, ex);
			}
			// If Cleanup fails, it throws the nested exception itself and this throw is not
			// reached.
			Module1.ThrowModuleLoadException(Module1.GetRootString((StringRoot*)_this), ex);
		}
		catch
		{
			// This untyped handler catches thrown objects that are not Exception instances, so no
			// inner cause is available to pass on.
			if (flag)
			{
				Module1.Cleanup(_this, null);
			}
			Module1.ThrowModuleLoadException(Module1.GetRootString((StringRoot*)_this), null);
		}
	}

	/// <summary>
	/// Treats the first bytes of the LanguageSupport object as a string root and allocates its
	/// handle. DestroyLanguageSupport frees it, and the two must bracket every AssignRoot and
	/// GetRootString made on that object.
	/// </summary>
	internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* _this)
	{
		Module1.ConstructRoot((StringRoot*)_this);
		return _this;
	}

	internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* _this)
	{
		Module1.DestroyRoot((StringRoot*)_this);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value as a 32-bit int in the first
	/// four bytes. AssignRoot, GetRootString and DestroyRoot rebuild the handle from that int, so
	/// they work only between ConstructRoot and DestroyRoot.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe StringRoot* ConstructRoot(StringRoot* _this)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)_this = handle.ToInt32();
		return _this;
	}

	/// <summary>
	/// Frees the handle, so the string it held can be collected, and writes 0 so the slot no longer
	/// names a handle.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void DestroyRoot(StringRoot* _this)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)_this);
		handle.Free();
		*(int*)_this = 0;
	}

	/// <summary>
	/// Replaces the handle's target in place. The handle value stored in the root stays the same,
	/// so nothing needs to be stored again.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe StringRoot* AssignRoot(StringRoot* _this, string s)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)_this);
		handle.Target = s;
		return _this;
	}

	/// <summary>
	/// Returns the string last stored by AssignRoot, or null if nothing was assigned since
	/// ConstructRoot, because the handle starts with a null target.
	/// </summary>
	internal static unsafe string GetRootString(StringRoot* _this)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)_this);
		return (string)handle.Target;
	}

	/// <summary>
	/// Adds FinalizeAtExitLock to the app-domain exit list, so it runs together with the other
	/// entries of that list.
	/// </summary>
	internal static unsafe void RegisterAppDomainCleanup()
	{
		Module1._atexit_m_appdomain((delegate*<void>)(&Module1.FinalizeAtExitLock));
	}

	/// <summary>
	/// Creates the at-exit lock on first use and reports whether it exists afterwards. A false
	/// result means creating it failed.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAppDomainReady()
	{
		if (!Module1.IsAtExitLockInitialized())
		{
			Module1.InitializeAtExitLock();
		}
		return Module1.IsAtExitLockInitialized();
	}

	/// <summary>
	/// Sets up the process exit list only when the lock is ready. It takes a 128-byte block from
	/// AllocHGlobal, puts begin and end at its start to mark the list empty, and records a size of
	/// 32 entries of 4 bytes each. Returns 1 on success. Returns 0 when the lock could not be
	/// created, and then leaves the list untouched.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (Module1.EnsureAppDomainReady() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_m = (delegate*<void>*)intPtr.ToPointer();
			Module1.__onexitend_m = Module1.__onexitbegin_m;
			Module1.__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain list, except that it returns 1 whether or not the list was
	/// allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		if (Module1.EnsureAppDomainReady() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	/// <summary>
	/// Reads the root's first int as a GCHandle value. A 0 yields null; any other value yields a
	/// boxed GCHandle whose target is the rooted object.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ValueType GetRootHandle(CrtImplementationDetails.ObjectRoot* root)
	{
		uint num = (uint)(*(int*)root);
		if (num != 0U)
		{
			IntPtr intPtr = new IntPtr(num);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer argument carries a method token, not an address. It is cast to int, resolved
	/// against this module's metadata, and the method's native entry point is returned as a
	/// callable pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		IntPtr functionPointer = Module1.GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal static unsafe void delete(void* adr, void* p)
	{
	}

	/// <summary>
	/// The message string sits 12 bytes into the logic_error object; GetStringData returns a
	/// pointer to its characters.
	/// </summary>
	internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* _this)
	{
		return Module1.GetStringData((std.basic_string*)((byte*)_this + 12));
	}

	/// <summary>
	/// Frees the animation list at +56 together with each animation's frames. +72 holds the index
	/// of the current animation, which SetFrame uses.
	/// </summary>
	internal static unsafe void DestroyAnimatedSprite(AnimatedSprite* _this)
	{
		Module1.TidyAnimationVector((std.s*)((byte*)_this + 56));
	}

	/// <summary>
	/// Writes the frame number into the current animation, the element at the index stored at +72.
	/// Each animation keeps its frame number at +8.
	/// </summary>
	internal static unsafe void SetFrame(AnimatedSprite* _this, int frame)
	{
		int num = *(int*)((byte*)_this + 72);
		Animation* ptr = Module1.AnimationVectorAt((std.s*)((byte*)_this + 56), (uint)num);
		*(int*)((byte*)ptr + 8) = frame;
	}

	/// <summary>
	/// The count is (end at +8 minus begin at +4) shifted right by 4, one 16-byte rect per element.
	/// A null begin means nothing was ever allocated and gives 0. Example: begin 4096 and end 4144
	/// give 48 &gt;&gt; 4 = 3.
	/// </summary>
	internal static unsafe uint RectVectorSize(std.r* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		int num2;
		if (num == 0U)
		{
			num2 = 0;
		}
		else
		{
			num2 = *(int*)((byte*)_this + 8) - (int)num >> 4;
		}
		return (uint)num2;
	}

	internal static unsafe void DestroyAnimationVector(std.s* _this)
	{
		Module1.TidyAnimationVector(_this);
	}

	/// <summary>
	/// Same layout with 28-byte elements, so the byte span is divided rather than shifted; a span
	/// of 84 bytes gives 3 animations.
	/// </summary>
	internal static unsafe uint AnimationVectorSize(std.s* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		int num2;
		if (num == 0U)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)_this + 8) - (int)num) / 28;
		}
		return (uint)num2;
	}

	/// <summary>
	/// Zeroes begin, end and capacity first, so a zero request or a throw leaves a valid empty
	/// vector. On success, begin and end both point at the new storage, giving size 0, and +12
	/// marks begin + capacity * 28.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateAnimationVector(std.s* _this, uint _Capacity)
	{
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		// 153391689 * 28 = 4294967292 still fits in 32 bits, but 153391690 * 28 does not, so any
		// larger capacity throws before the size is computed.
		if (153391689U < _Capacity)
		{
			Module1.ThrowVectorTooLong();
		}
		Animation* ptr = Module1.AllocateAnimations((std.u*)_this, _Capacity);
		*(int*)((byte*)_this + 4) = (int)ptr;
		*(int*)((byte*)_this + 8) = (int)ptr;
		*(int*)((byte*)_this + 12) = (int)_Capacity * 28 + (int)ptr;
		return true;
	}

	/// <summary>
	/// Destroys every element from begin to end, which frees each animation's frame storage, then
	/// frees the buffer and zeroes all three pointers. The elements have to go first, because
	/// freeing only the buffer would leave every animation's rect storage allocated.
	/// </summary>
	internal static unsafe void TidyAnimationVector(std.s* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Animation* ptr = (Animation*)(*(int*)((byte*)_this + 8));
			Animation* ptr2 = (Animation*)num;
			if (ptr2 != ptr)
			{
				do
				{
					Module1.DestroyAnimation((std.u*)_this, ptr2);
					ptr2 = (Animation*)((byte*)ptr2 + 28);
				}
				while (ptr2 != ptr);
			}
			Module1.delete((void*)(*(int*)((byte*)_this + 4)));
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	/// <summary>
	/// Destroys the elements in [_First, _Last) without freeing the buffer. AssignAnimationVector
	/// calls it before it releases old storage.
	/// </summary>
	internal static unsafe void DestroyAnimationRange(std.s* _this, Animation* _First, Animation* _Last)
	{
		Animation* ptr = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.DestroyAnimation((std.u*)_this, ptr);
				ptr = (Animation*)((byte*)ptr + 28);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe void DeallocateAnimations(std.u* _al, Animation* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Frees the rect buffer and zeroes the pointers. Unlike the animation and block vectors, no
	/// per-element destroy step runs before the free.
	/// </summary>
	internal static unsafe void DestroyRectVector(std.r* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	/// <summary>
	/// Fills a two-int checked iterator: the owning vector at +0 and the element pointer at +4. The
	/// result is zeroed first, and _invalid_parameter_noinfo is raised when begin lies above end,
	/// before the iterator is filled.
	/// </summary>
	internal static unsafe std.o* RectVectorBegin(std.r* _this, std.o* _Result)
	{
		Rect* ptr = (Rect*)(*(int*)((byte*)_this + 4));
		*(int*)_Result = 0;
		if (!((uint)ptr <= (uint)(*(int*)((byte*)_this + 8))))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	/// <summary>
	/// Same begin-not-above-end check as RectVectorBegin, but the end pointer is stored instead.
	/// </summary>
	internal static unsafe std.o* RectVectorEnd(std.r* _this, std.o* _Result)
	{
		Rect* ptr = (Rect*)(*(int*)((byte*)_this + 8));
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((byte*)_this + 4)) <= (uint)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateRectVector(std.r* _this, uint _Capacity)
	{
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		// 268435455 * 16 = 4294967280 is the largest byte size that fits in 32 bits for 16-byte
		// rects, so any larger capacity throws.
		if (268435455U < _Capacity)
		{
			Module1.ThrowRectVectorTooLong();
		}
		Rect* ptr = Module1.AllocateRects((std.z*)_this, _Capacity);
		*(int*)((byte*)_this + 4) = (int)ptr;
		*(int*)((byte*)_this + 8) = (int)ptr;
		*(int*)((byte*)_this + 12) = (int)_Capacity * 16 + (int)ptr;
		return true;
	}

	internal static unsafe void TidyRectVector(std.r* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	internal static unsafe void DeallocateRects(std.z* _al, Rect* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Copies _Right into _this in one of three ways, chosen by size. When _this already has enough
	/// elements, the rects are copied over them. When capacity suffices, the existing elements are
	/// overwritten and the rest are copied into spare capacity. Otherwise the rects go into fresh
	/// storage of exactly _Right's size. Self-assignment returns at once, and an empty _Right
	/// clears _this.
	/// </summary>
	internal static unsafe std.r* AssignRectVector(std.r* _this, std.r* _Right)
	{
		if (_this != _Right)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int count = 0;
			if (num != 0U)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				count = rightLast - (int)num >> 4;
			}
			if (count == 0)
			{
				Module1.ClearRectVector(_this);
				return _this;
			}
			uint num5 = (uint)(*(int*)((byte*)_this + 4));
			int num4;
			if (num5 == 0U)
			{
				num4 = 0;
			}
			else
			{
				num4 = *(int*)((byte*)_this + 8) - (int)num5 >> 4;
			}
			// Example: _this holds 4 rects and _Right holds 3, so the three are copied over the
			// first three and end becomes begin + 48.
			if ((uint)count <= (uint)num4)
			{
				Module1.CopyRects((Rect*)num, (Rect*)rightLast, (Rect*)num5);
				uint num2 = (uint)(*(int*)((byte*)_Right + 4));
				int num7;
				if (num2 == 0U)
				{
					num7 = 0;
				}
				else
				{
					num7 = *(int*)((byte*)_Right + 8) - (int)num2 >> 4;
				}
				*(int*)((byte*)_this + 8) = num7 * 16 + *(int*)((byte*)_this + 4);
			}
			else
			{
				int num6;
				if (num5 == 0U)
				{
					num6 = 0;
				}
				else
				{
					num6 = *(int*)((byte*)_this + 12) - (int)num5 >> 4;
				}
				// Example: _this holds 2 of a capacity of 4 and _Right holds 3. ptr3 points at
				// _Right's third rect. The first two overwrite _this's existing rects, the third
				// is copied into raw space at _this's end, and end moves to begin + 48.
				if ((uint)count <= (uint)num6)
				{
					Rect* ptr3 = (Rect*)(Module1.RectVectorSize(_this) * 16U + num);
					Module1.CopyRects((Rect*)num, ptr3, (Rect*)num5);
					*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyRects(_this, ptr3, (Rect*)(*(int*)((byte*)_Right + 8)), (Rect*)(*(int*)((byte*)_this + 8)));
				}
				else
				{
					// The old storage is freed before the new block is allocated, so if
					// AllocateRectVector throws, _this is left empty instead of holding its old
					// contents.
					if (num5 != 0U)
					{
						Module1.delete((void*)num5);
					}
					if (Module1.AllocateRectVector(_this, Module1.RectVectorSize(_Right)))
					{
						*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyRects(_this, (Rect*)(*(int*)((byte*)_Right + 4)), (Rect*)(*(int*)((byte*)_Right + 8)), (Rect*)(*(int*)((byte*)_this + 4)));
					}
				}
			}
		}
		return _this;
	}

	/// <summary>
	/// Copy-constructs an animation in raw storage. The three leading ints are copied directly and
	/// the rect list at +12 is copy-constructed. A null _Ptr constructs nothing. flag stays false
	/// only when the rect copy throws, and only then does the finally pass the storage to the
	/// two-argument delete.
	/// </summary>
	internal static unsafe void ConstructAnimation(std.u* _al, Animation* _Ptr, Animation* _Val)
	{
		bool flag = false;
		void* ptr = (void*)_Ptr;
		Animation* ptr2 = _Ptr;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(int*)_Ptr = *(int*)_Val;
				*(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Val + 4);
				*(int*)((byte*)_Ptr + 8) = *(int*)((byte*)_Val + 8);
				Module1.ConstructRectVectorCopy((std.r*)((byte*)_Ptr + 12), (std.r*)((byte*)_Val + 12));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, ptr);
			}
		}
	}

	/// <summary>
	/// Frees the frame rect buffer, whose begin pointer sits at +16 (that is, +4 within the list at
	/// +12), and zeroes the list. The three leading ints need no cleanup.
	/// </summary>
	internal static unsafe void DestroyAnimation(std.u* _al, Animation* _Ptr)
	{
		std.r* ptr = (std.r*)((byte*)_Ptr + 12);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Assigns from the back: both pointers step down 28 bytes before each copy, so a destination
	/// that overlaps the source at higher addresses is filled without overwriting elements not yet
	/// read. Each rect list is assigned, not constructed, so the destination elements must already
	/// exist. Returns the first destination element written.
	/// </summary>
	internal static unsafe Animation* CopyAnimationsBackward(Animation* _First, Animation* _Last, Animation* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (Animation*)((byte*)_Last - 28);
				_Dest = (Animation*)((byte*)_Dest - 28);
				*(int*)_Dest = *(int*)_Last;
				*(int*)((byte*)_Dest + 4) = *(int*)((byte*)_Last + 4);
				*(int*)((byte*)_Dest + 8) = *(int*)((byte*)_Last + 8);
				Module1.AssignRectVector((std.r*)((byte*)_Dest + 12), (std.r*)((byte*)_Last + 12));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Performs the same release as DestroyAnimation, but is called on an animation directly.
	/// </summary>
	internal static unsafe void DestroyAnimationFrames(Animation* _this)
	{
		std.r* ptr = (std.r*)((byte*)_this + 12);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Clears the frame list only when it holds at least one rect; a null or empty list is left
	/// alone.
	/// </summary>
	internal static unsafe void ClearAnimation(Animation* _this)
	{
		std.r* ptr2 = (std.r*)((byte*)_this + 12);
		uint num = (uint)(*(int*)((byte*)ptr2 + 4));
		int num2;
		if (num == 0U || (*(int*)((byte*)ptr2 + 8) - (int)num >> 4) == 0)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if ((byte)num2 == 0)
		{
			Module1.ClearRectVector(ptr2);
		}
	}

	/// <summary>
	/// The block list starts at offset 0 of the entity, so the entity pointer itself is passed as
	/// the list.
	/// </summary>
	internal static unsafe void DestroyEntity(Entity* _this)
	{
		Module1.TidyBlockVector((std.al*)_this);
	}

	internal static unsafe void SetAt(Entity* _this, int at)
	{
		*(int*)((byte*)_this + 56) = at;
	}

	internal static unsafe void DestroyBlock(Block* _this)
	{
		Module1.TidyAnimationVector((std.s*)((byte*)_this + 56));
	}

	/// <summary>
	/// For each block, copies the entity's int at +32 into the block's +4, then advances that
	/// block's animation by `update`. The size is read again on every pass, and the body does not
	/// run when the entity has no blocks.
	/// </summary>
	internal static unsafe void UpdateAnimation(Entity* _this, int update)
	{
		int num = 0;
		if (0 < (int)Module1.BlockVectorSize((std.al*)_this))
		{
			Entity* ptr = (Entity*)((byte*)_this + 32);
			do
			{
				*(int*)((byte*)Module1.BlockVectorAt((std.al*)_this, (uint)num) + 4) = *(int*)ptr;
				Module1.StepAnimation((AnimatedSprite*)Module1.BlockVectorAt((std.al*)_this, (uint)num), update);
				num++;
			}
			while (num < (int)Module1.BlockVectorSize((std.al*)_this));
		}
	}

	/// <summary>
	/// Adds the velocity to the entity position at +40 and +44. It then sets each block's sprite
	/// position at +24 and +28 to the block's offset at +76 and +80 plus the new entity position,
	/// and finally stores the velocity at +16 and +20. Example: an entity at (100, 50) with a block
	/// offset of (8, -4), after Move(2, 3), is at (102, 53) and its block at (110, 49).
	/// </summary>
	internal static unsafe void Move(Entity* _this, int _vx, int _vy)
	{
		*(int*)((byte*)_this + 40) = *(int*)((byte*)_this + 40) + _vx;
		*(int*)((byte*)_this + 44) = *(int*)((byte*)_this + 44) + _vy;
		int num = 0;
		if (0 < (int)Module1.BlockVectorSize((std.al*)_this))
		{
			do
			{
				int spriteX = *(int*)((byte*)Module1.BlockVectorAt((std.al*)_this, (uint)num) + 76) + *(int*)((byte*)_this + 40);
				*(int*)((byte*)Module1.BlockVectorAt((std.al*)_this, (uint)num) + 24) = spriteX;
				int spriteY = *(int*)((byte*)Module1.BlockVectorAt((std.al*)_this, (uint)num) + 80) + *(int*)((byte*)_this + 44);
				*(int*)((byte*)Module1.BlockVectorAt((std.al*)_this, (uint)num) + 28) = spriteY;
				num++;
			}
			while (num < (int)Module1.BlockVectorSize((std.al*)_this));
		}
		*(int*)((byte*)_this + 16) = _vx;
		*(int*)((byte*)_this + 20) = _vy;
	}

	internal static unsafe int GetX(Entity* _this)
	{
		return *(int*)((byte*)_this + 40);
	}

	internal static unsafe int GetY(Entity* _this)
	{
		return *(int*)((byte*)_this + 44);
	}

	internal static unsafe int GetWidth(Entity* _this)
	{
		return *(int*)((byte*)_this + 48);
	}

	internal static unsafe int GetHeight(Entity* _this)
	{
		return *(int*)((byte*)_this + 52);
	}

	/// <summary>
	/// Sets the coordinate directly, then runs Move(0, 0) so the blocks follow. This also
	/// overwrites the stored velocity with zero.
	/// </summary>
	internal static unsafe void SetX(Entity* _this, int x)
	{
		*(int*)((byte*)_this + 40) = x;
		Module1.Move(_this, 0, 0);
	}

	internal static unsafe void SetY(Entity* _this, int y)
	{
		*(int*)((byte*)_this + 44) = y;
		Module1.Move(_this, 0, 0);
	}

	/// <summary>
	/// Move does not read the width or height, so this call only resyncs block positions and zeroes
	/// the stored velocity.
	/// </summary>
	internal static unsafe void SetWidth(Entity* _this, int w)
	{
		*(int*)((byte*)_this + 48) = w;
		Module1.Move(_this, 0, 0);
	}

	internal static unsafe void SetHeight(Entity* _this, int h)
	{
		*(int*)((byte*)_this + 52) = h;
		Module1.Move(_this, 0, 0);
	}

	/// <summary>
	/// Uses the same three-way assignment as AssignRectVector, but animations own their frame
	/// lists. Surplus elements are therefore destroyed when shrinking, and every old element is
	/// destroyed before its buffer is freed. Element copies go through CopyAnimations, which
	/// assigns each frame list.
	/// </summary>
	internal static unsafe std.s* AssignAnimationVector(std.s* _this, std.s* _Right)
	{
		if (_this != _Right)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int count = 0;
			if (num != 0U)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				count = (rightLast - (int)num) / 28;
			}
			if (count == 0)
			{
				Module1.ClearAnimationVector(_this);
				return _this;
			}
			uint num5 = (uint)(*(int*)((byte*)_this + 4));
			int num4;
			if (num5 == 0U)
			{
				num4 = 0;
			}
			else
			{
				num4 = (*(int*)((byte*)_this + 8) - (int)num5) / 28;
			}
			if ((uint)count <= (uint)num4)
			{
				// Example: _this holds 5 animations and _Right holds 3. The three are assigned
				// over the first three, newLast points at the fourth, the fourth and fifth are
				// destroyed, and end is set to begin + 84.
				Animation* newLast = Module1.CopyAnimations((Animation*)num, (Animation*)rightLast, (Animation*)num5, default, default, default);
				Animation* oldLast = (Animation*)(*(int*)((byte*)_this + 8));
				Animation* ptr = newLast;
				if (newLast != oldLast)
				{
					do
					{
						Module1.DestroyAnimation((std.u*)_this, ptr);
						ptr = (Animation*)((byte*)ptr + 28);
					}
					while (ptr != oldLast);
				}
				uint num2 = (uint)(*(int*)((byte*)_Right + 4));
				int num7;
				if (num2 == 0U)
				{
					num7 = 0;
				}
				else
				{
					num7 = (*(int*)((byte*)_Right + 8) - (int)num2) / 28;
				}
				*(int*)((byte*)_this + 8) = num7 * 28 + *(int*)((byte*)_this + 4);
			}
			else
			{
				int num6;
				if (num5 == 0U)
				{
					num6 = 0;
				}
				else
				{
					num6 = (*(int*)((byte*)_this + 12) - (int)num5) / 28;
				}
				if ((uint)count <= (uint)num6)
				{
					// ptr3 marks the first source element past _this's current size; those
					// elements are copy-constructed into the spare capacity.
					Animation* ptr3 = (Animation*)(Module1.AnimationVectorSize(_this) * 28U + num);
					Module1.CopyAnimations((Animation*)num, ptr3, (Animation*)num5, default, default, default);
					*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyAnimations(_this, ptr3, (Animation*)(*(int*)((byte*)_Right + 8)), (Animation*)(*(int*)((byte*)_this + 8)));
				}
				else
				{
					if (num5 != 0U)
					{
						// The old elements are destroyed and their buffer freed before the new
						// allocation, so a throw from AllocateAnimationVector leaves _this empty.
						Module1.DestroyAnimationRange(_this, (Animation*)num5, (Animation*)(*(int*)((byte*)_this + 8)));
						Module1.delete((void*)(*(int*)((byte*)_this + 4)));
					}
					if (Module1.AllocateAnimationVector(_this, Module1.AnimationVectorSize(_Right)))
					{
						*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyAnimations(_this, (Animation*)(*(int*)((byte*)_Right + 4)), (Animation*)(*(int*)((byte*)_Right + 8)), (Animation*)(*(int*)((byte*)_this + 4)));
					}
				}
			}
		}
		return _this;
	}

	internal static unsafe void DestroyBlockVector(std.al* _this)
	{
		Module1.TidyBlockVector(_this);
	}

	/// <summary>
	/// Blocks are 84 bytes each, so a span of 252 bytes gives 3.
	/// </summary>
	internal static unsafe uint BlockVectorSize(std.al* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		int num2;
		if (num == 0U)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)_this + 8) - (int)num) / 84;
		}
		return (uint)num2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateBlockVector(std.al* _this, uint _Capacity)
	{
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		// 51130563 * 84 = 4294967292 is the largest multiple of 84 that fits in 32 bits, so any
		// larger capacity throws.
		if (51130563U < _Capacity)
		{
			Module1.ThrowBlockVectorTooLong();
		}
		Block* ptr = Module1.AllocateBlocks((std.am*)_this, _Capacity);
		*(int*)((byte*)_this + 4) = (int)ptr;
		*(int*)((byte*)_this + 8) = (int)ptr;
		*(int*)((byte*)_this + 12) = (int)_Capacity * 84 + (int)ptr;
		return true;
	}

	/// <summary>
	/// Each block is destroyed first, which frees its animation list at +56; then the buffer is
	/// freed and the pointers are zeroed.
	/// </summary>
	internal static unsafe void TidyBlockVector(std.al* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Block* ptr = (Block*)(*(int*)((byte*)_this + 8));
			Block* ptr2 = (Block*)num;
			if (ptr2 != ptr)
			{
				do
				{
					Module1.DestroyBlockElement((std.am*)_this, ptr2);
					ptr2 = (Block*)((byte*)ptr2 + 84);
				}
				while (ptr2 != ptr);
			}
			Module1.delete((void*)(*(int*)((byte*)_this + 4)));
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	internal static unsafe void DestroyBlockRange(std.al* _this, Block* _First, Block* _Last)
	{
		Block* ptr = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.DestroyBlockElement((std.am*)_this, ptr);
				ptr = (Block*)((byte*)ptr + 84);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe void DeallocateBlocks(std.am* _al, Block* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Same checked-iterator construction as RectVectorBegin, applied to the animation list.
	/// </summary>
	internal static unsafe std.v* AnimationVectorBegin(std.s* _this, std.v* _Result)
	{
		Animation* ptr = (Animation*)(*(int*)((byte*)_this + 4));
		*(int*)_Result = 0;
		if (!((uint)ptr <= (uint)(*(int*)((byte*)_this + 8))))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	internal static unsafe std.v* AnimationVectorEnd(std.s* _this, std.v* _Result)
	{
		Animation* ptr = (Animation*)(*(int*)((byte*)_this + 8));
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((byte*)_this + 4)) <= (uint)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	/// <summary>
	/// Copy-constructs a block in place through ConstructBlockCopy. As in ConstructAnimation, a
	/// null _Ptr does nothing, and the finally path runs only when the copy throws.
	/// </summary>
	internal static unsafe void ConstructBlock(std.am* _al, Block* _Ptr, Block* _Val)
	{
		bool flag = false;
		void* ptr = (void*)_Ptr;
		Block* ptr2 = _Ptr;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ConstructBlockCopy(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, ptr);
			}
		}
	}

	/// <summary>
	/// The only part of a block released here is its animation list at +56.
	/// </summary>
	internal static unsafe void DestroyBlockElement(std.am* _al, Block* _Ptr)
	{
		Module1.TidyAnimationVector((std.s*)((byte*)_Ptr + 56));
	}

	/// <summary>
	/// Assigns [_First, _Last) forward, element by element, onto existing elements at _Dest, with
	/// each rect list assigned through AssignRectVector. Returns one past the last element written,
	/// which AssignAnimationVector uses as the first surplus element. The three tag arguments only
	/// select this overload.
	/// </summary>
	internal static unsafe Animation* CopyAnimations(Animation* _First, Animation* _Last, Animation* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
	{
		if (_First != _Last)
		{
			do
			{
				*(int*)_Dest = *(int*)_First;
				*(int*)((byte*)_Dest + 4) = *(int*)((byte*)_First + 4);
				*(int*)((byte*)_Dest + 8) = *(int*)((byte*)_First + 8);
				Module1.AssignRectVector((std.r*)((byte*)_Dest + 12), (std.r*)((byte*)_First + 12));
				_Dest = (Animation*)((byte*)_Dest + 28);
				_First = (Animation*)((byte*)_First + 28);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// The reader's first member is a string, which is destroyed in place.
	/// </summary>
	internal static unsafe void DestroyEntityReader(EntityReader* _this)
	{
		Module1.DestroyString((std.basic_string*)_this);
	}

	/// <summary>
	/// Uses the same three-way assignment as AssignAnimationVector with 84-byte blocks. When
	/// shrinking, the surplus blocks are destroyed along with their animation lists.
	/// </summary>
	internal static unsafe std.al* AssignBlockVector(std.al* _this, std.al* _Right)
	{
		if (_this != _Right)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int count = 0;
			if (num != 0U)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				count = (rightLast - (int)num) / 84;
			}
			if (count == 0)
			{
				Module1.ClearBlockVector(_this);
				return _this;
			}
			uint num5 = (uint)(*(int*)((byte*)_this + 4));
			int num4;
			if (num5 == 0U)
			{
				num4 = 0;
			}
			else
			{
				num4 = (*(int*)((byte*)_this + 8) - (int)num5) / 84;
			}
			if ((uint)count <= (uint)num4)
			{
				Block* newLast = Module1.CopyBlocks((Block*)num, (Block*)rightLast, (Block*)num5);
				Block* oldLast = (Block*)(*(int*)((byte*)_this + 8));
				Block* ptr = newLast;
				if (newLast != oldLast)
				{
					do
					{
						Module1.DestroyBlockElement((std.am*)_this, ptr);
						ptr = (Block*)((byte*)ptr + 84);
					}
					while (ptr != oldLast);
				}
				uint num2 = (uint)(*(int*)((byte*)_Right + 4));
				int num7;
				if (num2 == 0U)
				{
					num7 = 0;
				}
				else
				{
					num7 = (*(int*)((byte*)_Right + 8) - (int)num2) / 84;
				}
				*(int*)((byte*)_this + 8) = num7 * 84 + *(int*)((byte*)_this + 4);
			}
			else
			{
				int num6;
				if (num5 == 0U)
				{
					num6 = 0;
				}
				else
				{
					num6 = (*(int*)((byte*)_this + 12) - (int)num5) / 84;
				}
				if ((uint)count <= (uint)num6)
				{
					Block* ptr3 = (Block*)(Module1.BlockVectorSize(_this) * 84U + num);
					Module1.CopyBlocks((Block*)num, ptr3, (Block*)num5);
					*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyBlocks(_this, ptr3, (Block*)(*(int*)((byte*)_Right + 8)), (Block*)(*(int*)((byte*)_this + 8)));
				}
				else
				{
					if (num5 != 0U)
					{
						Module1.DestroyBlockRange(_this, (Block*)num5, (Block*)(*(int*)((byte*)_this + 8)));
						Module1.delete((void*)(*(int*)((byte*)_this + 4)));
					}
					if (Module1.AllocateBlockVector(_this, Module1.BlockVectorSize(_Right)))
					{
						*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopyBlocks(_this, (Block*)(*(int*)((byte*)_Right + 4)), (Block*)(*(int*)((byte*)_Right + 8)), (Block*)(*(int*)((byte*)_this + 4)));
					}
				}
			}
		}
		return _this;
	}

	/// <summary>
	/// Same checked-iterator construction as RectVectorBegin, applied to the block list.
	/// </summary>
	internal static unsafe std.an* BlockVectorBegin(std.al* _this, std.an* _Result)
	{
		Block* ptr = (Block*)(*(int*)((byte*)_this + 4));
		*(int*)_Result = 0;
		if (!((uint)ptr <= (uint)(*(int*)((byte*)_this + 8))))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	internal static unsafe std.an* BlockVectorEnd(std.al* _this, std.an* _Result)
	{
		Block* ptr = (Block*)(*(int*)((byte*)_this + 8));
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((byte*)_this + 4)) <= (uint)ptr))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_Result = (int)_this;
		*(int*)((byte*)_Result + 4) = (int)ptr;
		return _Result;
	}

	/// <summary>
	/// The input state sits 8 bytes into the handler, and its key list sits at +1644 within that;
	/// only the key list's storage is released.
	/// </summary>
	internal static unsafe void DestroyEventHandler(Event_Handler* _this)
	{
		MouseAndKeyboard* input = (MouseAndKeyboard*)((byte*)_this + 8);
		Module1.TidyKeyVector((std.bv*)((byte*)input + 1644));
	}

	/// <summary>
	/// Only the sprite list at +472 is set to the empty state; the width table and the other fields
	/// keep whatever the storage already held.
	/// </summary>
	internal static unsafe Font* ConstructFont(Font* _this)
	{
		std.bg* ptr = (std.bg*)((byte*)_this + 472);
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
		return _this;
	}

	internal static unsafe void DestroyFont(Font* _this)
	{
		std.bg* ptr = (std.bg*)((byte*)_this + 472);
		uint num = (uint)(*(int*)((byte*)ptr + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		*(int*)((byte*)ptr + 12) = 0;
	}

	/// <summary>
	/// Empties the sprite list at +472 by moving its end pointer back 48 bytes at a time until it
	/// equals begin, which keeps the buffer for reuse. It then zeroes the ints at +464 and +468.
	/// Example: three sprites take three passes.
	/// </summary>
	internal static unsafe void ClearText(Font* _this)
	{
		Font* ptr = (Font*)((byte*)_this + 472);
		while (true)
		{
			std.bg* ptr2 = (std.bg*)ptr;
			uint num = (uint)(*(int*)((byte*)ptr2 + 4));
			int num2;
			if (num == 0U || (*(int*)((byte*)ptr2 + 8) - (int)num) / 48 == 0)
			{
				num2 = 1;
			}
			else
			{
				num2 = 0;
			}
			if ((byte)num2 != 0)
			{
				break;
			}
			std.bg* ptr3 = (std.bg*)ptr;
			uint num3 = (uint)(*(int*)((byte*)ptr3 + 4));
			int num4;
			if (num3 == 0U || (*(int*)((byte*)ptr3 + 8) - (int)num3) / 48 == 0)
			{
				num4 = 1;
			}
			else
			{
				num4 = 0;
			}
			if ((byte)num4 == 0)
			{
				*(int*)((byte*)ptr3 + 8) = *(int*)((byte*)ptr3 + 8) + -48;
			}
		}
		*(int*)((byte*)_this + 468) = 0;
		*(int*)((byte*)_this + 464) = 0;
	}

	/// <summary>
	/// Widths are stored for the 95 printable characters from space (32) to tilde (126), four bytes
	/// each, starting at +48. Example: 'A' (65) reads +48 + 33 * 4 = +180. Any other character
	/// gives 0, including bytes above 127, which arrive as negative sbyte values.
	/// </summary>
	internal static unsafe int GetLetterWidth(Font* _this, sbyte letter)
	{
		if (letter >= 32 && letter <= 126)
		{
			return *(int*)((byte*)_this + 48 + (letter - 32) * 4);
		}
		return 0;
	}

	internal static unsafe void DestroySpriteVector(std.bg* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	/// <summary>
	/// Sprites are 48 bytes each, so a 96-byte span gives 2.
	/// </summary>
	internal static unsafe uint SpriteVectorSize(std.bg* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		int num2;
		if (num == 0U)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)_this + 8) - (int)num) / 48;
		}
		return (uint)num2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateSpriteVector(std.bg* _this, uint _Capacity)
	{
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		// 89478485 * 48 = 4294967280 is the largest capacity whose byte size fits in 32 bits.
		if (89478485U < _Capacity)
		{
			Module1.ThrowSpriteVectorTooLong();
		}
		Sprite* ptr = Module1.AllocateSprites((std.bh*)_this, _Capacity);
		*(int*)((byte*)_this + 4) = (int)ptr;
		*(int*)((byte*)_this + 8) = (int)ptr;
		*(int*)((byte*)_this + 12) = (int)_Capacity * 48 + (int)ptr;
		return true;
	}

	internal static unsafe void DeallocateSprites(std.bh* _al, Sprite* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// The bottom and right edges start at y + h and x + w, so the outline spans w + 1 by h + 1
	/// pixels. The bottom edge runs one pixel further, to the bottom-right corner.
	/// </summary>
	internal static unsafe void DrawRectangle(Graphics* _this, int x, int y, int w, int h, uint color)
	{
		Module1.DrawHorizontalLine(_this, x, y, w, color);
		Module1.DrawHorizontalLine(_this, x, y + h, w + 1, color);
		Module1.DrawVerticalLine(_this, x, y, h, color);
		// With a thickness above 1, the right edge grows rightward from x + w and the bottom edge
		// grows downward from y + h, so thick outlines reach past the w + 1 by h + 1 box.
		Module1.DrawVerticalLine(_this, x + w, y, h, color);
	}

	/// <summary>
	/// Frees four surface arrays whose counts are the ints at +0, +4, +8 and +12 and whose slots
	/// start at +44, +60, +76 and +140, nulling each slot. It then frees the surfaces at +24 and
	/// +20 and resets every font: its width table, the 32 bytes at +428, and its sprite list
	/// through ClearText.
	/// </summary>
	internal static unsafe void ReleaseGraphics(Graphics* _this)
	{
		// Each array is walked from slot count - 1 down to slot 0; a count of 0 or below frees
		// nothing from that array.
		int num = *(int*)_this + -1;
		Graphics* ptr;
		if (num >= 0)
		{
			ptr = (Graphics*)((byte*)_this + 44 + num * 4);
			do
			{
				Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)ptr));
				*(int*)ptr = 0;
				num--;
				ptr = (Graphics*)((byte*)ptr - 4);
			}
			while (num >= 0);
		}
		num = *(int*)((byte*)_this + 4) + -1;
		if (num >= 0)
		{
			ptr = (Graphics*)((byte*)_this + 60 + num * 4);
			do
			{
				Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)ptr));
				*(int*)ptr = 0;
				num--;
				ptr = (Graphics*)((byte*)ptr - 4);
			}
			while (num >= 0);
		}
		num = *(int*)((byte*)_this + 8) + -1;
		if (num >= 0)
		{
			ptr = (Graphics*)((byte*)_this + 76 + num * 4);
			do
			{
				Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)ptr));
				*(int*)ptr = 0;
				num--;
				ptr = (Graphics*)((byte*)ptr - 4);
			}
			while (num >= 0);
		}
		num = *(int*)((byte*)_this + 12) + -1;
		if (num >= 0)
		{
			ptr = (Graphics*)((byte*)_this + 140 + num * 4);
			do
			{
				Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)ptr));
				*(int*)ptr = 0;
				num--;
				ptr = (Graphics*)((byte*)ptr - 4);
			}
			while (num >= 0);
		}
		Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)((byte*)_this + 24)));
		*(int*)((byte*)_this + 24) = 0;
		Module1.SDL_FreeSurface((SDL_Surface*)(*(int*)((byte*)_this + 20)));
		*(int*)((byte*)_this + 20) = 0;
		int num2 = 0;
		// Fonts start at +396 and are 488 bytes apart; their count is the int at +16.
		if (0 < *(int*)((byte*)_this + 16))
		{
			Graphics* ptr2 = (Graphics*)((byte*)_this + 396);
			int num3;
			Graphics* widths;
			do
			{
				// Counting from 94 down to 0 covers 95 slots, from +424 back to +48 of the font,
				// which is the same table GetLetterWidth reads.
				num3 = 94;
				widths = (Graphics*)((byte*)ptr2 + 424);
				do
				{
					*(int*)widths = 0;
					num3--;
					widths = (Graphics*)((byte*)widths - 4);
				}
				while (num3 >= 0);
				num = 31;
				Graphics* ptr3 = (Graphics*)((byte*)ptr2 + 428);
				do
				{
					*((sbyte*)ptr3 + num) = 0;
					num--;
				}
				while (num >= 0);
				Module1.ClearText((Font*)ptr2);
				num2++;
				ptr2 = (Graphics*)((byte*)ptr2 + 488);
			}
			while (num2 < *(int*)((byte*)_this + 16));
		}
	}

	/// <summary>
	/// Blits every block as a sprite, so each block's first bytes must follow the layout DrawSprite
	/// reads. It then advances the entity's animations by one step and returns 1 whatever the blits
	/// did.
	/// </summary>
	internal static unsafe int DrawEntity(Graphics* _this, Entity* ent, SDL_Surface* surface)
	{
		int num = 0;
		if (0 < (int)Module1.BlockVectorSize((std.al*)ent))
		{
			do
			{
				Module1.DrawSprite(_this, (Sprite*)Module1.BlockVectorAt((std.al*)ent, (uint)num), surface);
				num++;
			}
			while (num < (int)Module1.BlockVectorSize((std.al*)ent));
		}
		Module1.UpdateAnimation(ent, 1);
		return 1;
	}

	/// <summary>
	/// Stamps the sprite with the current SDL tick count. It then copies the source rect (+8 to
	/// +20) and destination rect (+24 to +36) into the SDL_Rect buffers at +28 and +36 of the
	/// graphics object. Finally it blits `surface` onto the surface at +20, the one Flip presents.
	/// Each int is cut to 16 bits, so a coordinate of 40000 becomes -25536.
	/// </summary>
	internal static unsafe int DrawSprite(Graphics* _this, Sprite* spr, SDL_Surface* surface)
	{
		*(int*)spr = (int)Module1.SDL_GetTicks();
		int num = *(int*)((byte*)spr + 8);
		Graphics* ptr = (Graphics*)((byte*)_this + 28);
		*(short*)ptr = (short)num;
		int num2 = *(int*)((byte*)spr + 12);
		*(short*)((byte*)_this + 30) = (short)num2;
		int num3 = *(int*)((byte*)spr + 16);
		*(short*)((byte*)_this + 32) = (short)num3;
		int num4 = *(int*)((byte*)spr + 20);
		*(short*)((byte*)_this + 34) = (short)num4;
		int num5 = *(int*)((byte*)spr + 24);
		Graphics* ptr2 = (Graphics*)((byte*)_this + 36);
		*(short*)ptr2 = (short)num5;
		int num6 = *(int*)((byte*)spr + 28);
		*(short*)((byte*)_this + 38) = (short)num6;
		int num7 = *(int*)((byte*)spr + 32);
		*(short*)((byte*)_this + 40) = (short)num7;
		int num8 = *(int*)((byte*)spr + 36);
		*(short*)((byte*)_this + 42) = (short)num8;
		// SDL leaves the clipped destination in the rect at +36, which is rebuilt from the sprite
		// on every call. The blit result is not checked, and 0 is returned.
		Module1.SDL_UpperBlit(surface, (SDL_Rect*)ptr, (SDL_Surface*)(*(int*)((byte*)_this + 20)), (SDL_Rect*)ptr2);
		return 0;
	}

	/// <summary>
	/// Draws the line as a band whose thickness is the int at +2360. Row offsets run from 0 to
	/// thickness - 1 below y, one pixel per call to PutPixel.
	/// </summary>
	internal static unsafe void DrawHorizontalLine(Graphics* _this, int x, int y, int length, uint color)
	{
		int i = 0;
		if (0 < length)
		{
			do
			{
				// The thickness is read again for each column, so every column is that many pixels
				// tall. Example: thickness 2, x = 5, y = 7 and length 3 plot columns 5 to 7 at
				// rows 7 and 8, six PutPixel calls. A thickness of 0 or below draws nothing.
				int num = *(int*)((byte*)_this + 2360);
				if (num > 0)
				{
					int num2 = x + i;
					do
					{
						Module1.PutPixel(_this, num2, *(int*)((byte*)_this + 2360) - num + y, color);
						num--;
					}
					while (num > 0);
				}
				i++;
			}
			while (i < length);
		}
	}

	/// <summary>
	/// Draws one full-length column per thickness step, at x through x + thickness - 1, so the band
	/// grows to the right of x. Example: thickness 2, x = 10, y = 0 and length 3 plot columns 10
	/// and 11 at rows 0 to 2.
	/// </summary>
	internal static unsafe void DrawVerticalLine(Graphics* _this, int x, int y, int length, uint color)
	{
		int num = *(int*)((byte*)_this + 2360);
		if (num > 0)
		{
			do
			{
				int num2 = 0;
				if (0 < length)
				{
					do
					{
						Module1.PutPixel(_this, x - num + *(int*)((byte*)_this + 2360), num2 + y, color);
						num2++;
					}
					while (num2 < length);
				}
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// For each font, blits every sprite in its list from the surface in the +60 array with the
	/// same index onto the screen, then empties the list with ClearText. Text therefore has to be
	/// added again before each call. Returns 1.
	/// </summary>
	internal static unsafe int DrawText(Graphics* _this)
	{
		int num = 0;
		if (0 < *(int*)((byte*)_this + 16))
		{
			Graphics* ptr = (Graphics*)((byte*)_this + 396);
			Graphics* ptr2 = (Graphics*)((byte*)_this + 60);
			do
			{
				int num2 = 0;
				for (;;)
				{
					std.bg* ptr3 = (std.bg*)((byte*)ptr + 472);
					uint num3 = (uint)(*(int*)((byte*)ptr3 + 4));
					int num5;
					if (num3 == 0U)
					{
						num5 = 0;
					}
					else
					{
						// The size is recomputed on every pass from the list at +472 of the
						// current font.
						num5 = (*(int*)((byte*)ptr3 + 8) - (int)num3) / 48;
					}
					if (num2 >= num5)
					{
						break;
					}
					Module1.DrawSprite(_this, Module1.SpriteVectorAt((std.bg*)((byte*)ptr + 472), (uint)num2), (SDL_Surface*)(*(int*)ptr2));
					num2++;
				}
				Module1.ClearText((Font*)ptr);
				num++;
				ptr2 = (Graphics*)((byte*)ptr2 + 4);
				ptr = (Graphics*)((byte*)ptr + 488);
			}
			while (num < *(int*)((byte*)_this + 16));
		}
		return 1;
	}

	/// <summary>
	/// Presents the surface at +20, which is DrawSprite's blit target, and returns SDL_Flip's
	/// status.
	/// </summary>
	internal static unsafe int Flip(Graphics* _this)
	{
		return Module1.SDL_Flip((SDL_Surface*)(*(int*)((byte*)_this + 20)));
	}

	/// <summary>
	/// Uses the same three-way assignment as AssignRectVector for 48-byte sprites; the old buffer
	/// is freed without any per-element destroy step.
	/// </summary>
	internal static unsafe std.bg* AssignSpriteVector(std.bg* _this, std.bg* _Right)
	{
		if (_this != _Right)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int rightLast = 0;
			int count = 0;
			if (num != 0U)
			{
				rightLast = *(int*)((byte*)_Right + 8);
				count = (rightLast - (int)num) / 48;
			}
			if (count == 0)
			{
				Module1.ClearSpriteVector(_this);
				return _this;
			}
			uint num5 = (uint)(*(int*)((byte*)_this + 4));
			int num4;
			if (num5 == 0U)
			{
				num4 = 0;
			}
			else
			{
				num4 = (*(int*)((byte*)_this + 8) - (int)num5) / 48;
			}
			if ((uint)count <= (uint)num4)
			{
				Module1.CopySprites((Sprite*)num, (Sprite*)rightLast, (Sprite*)num5);
				uint num2 = (uint)(*(int*)((byte*)_Right + 4));
				int num7;
				if (num2 == 0U)
				{
					num7 = 0;
				}
				else
				{
					num7 = (*(int*)((byte*)_Right + 8) - (int)num2) / 48;
				}
				*(int*)((byte*)_this + 8) = num7 * 48 + *(int*)((byte*)_this + 4);
			}
			else
			{
				int num6;
				if (num5 == 0U)
				{
					num6 = 0;
				}
				else
				{
					num6 = (*(int*)((byte*)_this + 12) - (int)num5) / 48;
				}
				if ((uint)count <= (uint)num6)
				{
					Sprite* ptr3 = (Sprite*)(Module1.SpriteVectorSize(_this) * 48U + num);
					Module1.CopySprites((Sprite*)num, ptr3, (Sprite*)num5);
					*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopySprites(_this, ptr3, (Sprite*)(*(int*)((byte*)_Right + 8)), (Sprite*)(*(int*)((byte*)_this + 8)));
				}
				else
				{
					if (num5 != 0U)
					{
						Module1.delete((void*)num5);
					}
					if (Module1.AllocateSpriteVector(_this, Module1.SpriteVectorSize(_Right)))
					{
						*(int*)((byte*)_this + 8) = (int)Module1.UninitializedCopySprites(_this, (Sprite*)(*(int*)((byte*)_Right + 4)), (Sprite*)(*(int*)((byte*)_Right + 8)), (Sprite*)(*(int*)((byte*)_this + 4)));
					}
				}
			}
		}
		return _this;
	}

	/// <summary>
	/// Does nothing unless the byte at +8 is set. Otherwise it reads four axis pairs through the
	/// SDL joystick handle at +12, each pair a 16-byte record from +16 holding two scaled values
	/// followed by the two axis numbers to read. It then reads ten buttons into the ints starting
	/// at +80.
	/// </summary>
	internal static unsafe void UpdateJoystick(Joystick* _this)
	{
		if (*((byte*)_this + 8) != 0)
		{
			Joystick* ptr = (Joystick*)((byte*)_this + 16);
			// Raw axis values run from -32768 to 32767 and are divided by 10000 with truncation
			// toward zero, giving -3 to 3. For example, 25000 gives 2 and -9999 gives 0, so small
			// stick movements read as 0.
			uint num = 4U;
			do
			{
				*(int*)ptr = Module1.SDL_JoystickGetAxis((_SDL_Joystick*)(*(int*)((byte*)_this + 12)), *(int*)((byte*)ptr + 8)) / 10000;
				*(int*)((byte*)ptr + 4) = Module1.SDL_JoystickGetAxis((_SDL_Joystick*)(*(int*)((byte*)_this + 12)), *(int*)((byte*)ptr + 12)) / 10000;
				ptr = (Joystick*)((byte*)ptr + 16);
				num--;
			}
			while (num > 0U);
			int num2 = 0;
			// The four 16-byte pairs end at +80, where the ten button ints begin; each button
			// reads as 0 or 1.
			Joystick* ptr2 = (Joystick*)((byte*)_this + 80);
			do
			{
				*(int*)ptr2 = Module1.SDL_JoystickGetButton((_SDL_Joystick*)(*(int*)((byte*)_this + 12)), num2);
				num2++;
				ptr2 = (Joystick*)((byte*)ptr2 + 4);
			}
			while (num2 < 10);
		}
	}

	/// <summary>
	/// Assigns the entity part, including its block list, then copies the five tile ints from +60
	/// to +76. +60 is the index written by SetTileIndex and +64 is the type returned by
	/// GetTileType.
	/// </summary>
	internal static unsafe Tile* CopyTile(Tile* _this, Tile* _obj)
	{
		Module1.AssignEntity((Entity*)_this, (Entity*)_obj);
		*(int*)((byte*)_this + 60) = *(int*)((byte*)_obj + 60);
		*(int*)((byte*)_this + 64) = *(int*)((byte*)_obj + 64);
		*(int*)((byte*)_this + 68) = *(int*)((byte*)_obj + 68);
		*(int*)((byte*)_this + 72) = *(int*)((byte*)_obj + 72);
		*(int*)((byte*)_this + 76) = *(int*)((byte*)_obj + 76);
		return _this;
	}

	internal static unsafe int GetLevelHeight(Level* _this)
	{
		return *(int*)((byte*)_this + 44);
	}

	internal static unsafe int GetLevelWidth(Level* _this)
	{
		return *(int*)((byte*)_this + 40);
	}

	internal static unsafe void DestroyKeyVector(std.bu* _this)
	{
		Module1.TidyKeyVector((std.bv*)_this);
	}

	/// <summary>
	/// The key list sits at +1644, after the key table, the event buffer and the mouse fields.
	/// </summary>
	internal static unsafe void DestroyMouseAndKeyboard(MouseAndKeyboard* _this)
	{
		std.bu* keys = (std.bu*)((byte*)_this + 1644);
		Module1.TidyKeyVector((std.bv*)keys);
	}

	/// <summary>
	/// Handles at most one SDL event per call, so a burst of events takes several frames to drain.
	/// When no event is pending, the event type is cleared so that the previous event is not
	/// handled again.
	/// </summary>
	internal static unsafe void PollInput(MouseAndKeyboard* _this)
	{
		// The key table holds 133 entries of 12 bytes from +12 to +1608, each with a first int, an
		// SDL key code at +4 and a down flag at +8. After the table come the event buffer at
		// +1608, mouse x and y at +1628 and +1632, the left, middle and right button flags at
		// +1636 to +1638, and the wheel value at +1640.
		MouseAndKeyboard* ptr2 = (MouseAndKeyboard*)((byte*)_this + 1608);
		// The layout holds a 20-byte SDL_Event at +1608; the host's SDL_Event is larger and its
		// last bytes would land on mouse x at +1628, so mouse x is kept across the poll.
		int mouseX = *(int*)((byte*)_this + 1628);
		// Setting the type byte to 0 makes every later check in this call see no event.
		if (Module1.SDL_PollEvent((SDL_Event*)ptr2) == 0)
		{
			*(byte*)ptr2 = 0;
		}
		*(int*)((byte*)_this + 1628) = mouseX;
		*(int*)((byte*)_this + 1640) = 0;
		// The byte at +1610 is the button of an SDL 1.2 mouse button event. Buttons 4 and 5 are
		// the wheel, recorded as +1 and -1 in the wheel field, which is reset to 0 on every poll.
		// It is read only for a button press (event type 5), so one turn counts once.
		int num = *(byte*)ptr2 == 5 ? *((byte*)_this + 1610) : 0;
		if (num != 4)
		{
			if (num == 5)
			{
				*(int*)((byte*)_this + 1640) = -1;
			}
		}
		else
		{
			*(int*)((byte*)_this + 1640) = 1;
		}
		// The three button flags reflect the buttons held now, as reported by SDL_GetMouseState,
		// and are not tied to this frame's event.
		if ((byte)(Module1.SDL_GetMouseState(null, null) & 1) != 0)
		{
			*(sbyte*)((byte*)_this + 1636) = 1;
		}
		else
		{
			*(sbyte*)((byte*)_this + 1636) = 0;
		}
		if ((byte)(Module1.SDL_GetMouseState(null, null) & 2) != 0)
		{
			*(sbyte*)((byte*)_this + 1637) = 1;
		}
		else
		{
			*(sbyte*)((byte*)_this + 1637) = 0;
		}
		if ((byte)(Module1.SDL_GetMouseState(null, null) & 4) != 0)
		{
			*(sbyte*)((byte*)_this + 1638) = 1;
		}
		else
		{
			*(sbyte*)((byte*)_this + 1638) = 0;
		}
		// The mouse position is refreshed only on a motion event (type 4); otherwise the x
		// restored above and the previous y stay in place.
		if (*(byte*)ptr2 == 4)
		{
			Module1.SDL_GetMouseState((int*)((byte*)_this + 1628), (int*)((byte*)_this + 1632));
		}
		// For key events this is the keysym's key code, 8 bytes into the event. For other event
		// types it holds unrelated bytes, but it is used only in the key cases.
		int num2 = *(int*)((byte*)_this + 1616);
		int num3 = *(byte*)ptr2;
		switch (num3)
		{
		// Key down (type 2) marks every entry whose key code matches; the scan does not stop at
		// the first match. An entry whose first int is 5 sets the flag at +8 instead of its own,
		// the same flag a quit event (type 12) sets.
		case 2:
		{
			MouseAndKeyboard* ptr5 = (MouseAndKeyboard*)((byte*)_this + 12);
			uint count = 133U;
			do
			{
				if (num2 == *(int*)((byte*)ptr5 + 4))
				{
					int num4 = *(int*)ptr5;
					if (num4 == 5)
					{
						*(sbyte*)((byte*)_this + 8) = 1;
					}
					else
					{
						*(sbyte*)((byte*)ptr5 + 8) = 1;
					}
				}
				ptr5 = (MouseAndKeyboard*)((byte*)ptr5 + 12);
				count--;
			}
			while (count > 0U);
			break;
		}
		// Key up (type 3) clears the down flag of each matching entry. ptr3 starts at the first
		// flag (+20), so the key code sits 4 bytes before it. The flag at +8 is never cleared
		// here.
		case 3:
		{
			MouseAndKeyboard* ptr3 = (MouseAndKeyboard*)((byte*)_this + 20);
			uint count = 133U;
			do
			{
				if (num2 == *(int*)((byte*)ptr3 - 4))
				{
					*(sbyte*)ptr3 = 0;
				}
				ptr3 = (MouseAndKeyboard*)((byte*)ptr3 + 12);
				count--;
			}
			while (count > 0U);
			break;
		}
		default:
			if (num3 == 12)
			{
				*(sbyte*)((byte*)_this + 8) = 1;
			}
			break;
		}
	}

	/// <summary>
	/// Finds the first entry whose first int equals `key` and returns that entry's down flag.
	/// PollInput matches events on the code at +4 instead, so the value passed here is the one held
	/// in each entry's first int. An unmatched key gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKeyDown(MouseAndKeyboard* _this, int key)
	{
		int num = 0;
		MouseAndKeyboard* ptr = (MouseAndKeyboard*)((byte*)_this + 12);
		do
		{
			if (*(int*)ptr == key)
			{
				// Example: a match at entry 3 reads the byte at 12 + 3 * 12 + 8 = +56.
				return *((byte*)_this + num * 12 + 20) != 0;
			}
			num++;
			ptr = (MouseAndKeyboard*)((byte*)ptr + 12);
		}
		while (num < 133);
		return false;
	}

	/// <summary>
	/// Clamps the entity into the area from (0, 0) to the width and height at +0 and +4 of the
	/// physics object, calling Move(0, 0) after each correction so the blocks follow. Example: with
	/// a width of 640, an entity of width 32 at x 620 gives 652 &gt;= 640, so x becomes 608.
	/// Landing exactly on the edge also triggers, and the same value is written back.
	/// </summary>
	internal static unsafe void KeepInBounds(Physics* _this, Entity* entity)
	{
		if (*(int*)((byte*)entity + 40) <= 0)
		{
			*(int*)((byte*)entity + 40) = 0;
			Module1.Move(entity, 0, 0);
		}
		if (*(int*)((byte*)entity + 44) <= 0)
		{
			*(int*)((byte*)entity + 44) = 0;
			Module1.Move(entity, 0, 0);
		}
		int num2 = *(int*)((byte*)entity + 48);
		int num = *(int*)_this;
		if (num2 + *(int*)((byte*)entity + 40) >= num)
		{
			*(int*)((byte*)entity + 40) = num - num2;
			Module1.Move(entity, 0, 0);
		}
		int num4 = *(int*)((byte*)entity + 52);
		int num3 = *(int*)((byte*)_this + 4);
		if (num4 + *(int*)((byte*)entity + 44) >= num3)
		{
			*(int*)((byte*)entity + 44) = num3 - num4;
			Module1.Move(entity, 0, 0);
		}
	}

	/// <summary>
	/// Axis-aligned overlap test with strict comparisons, so boxes that only share an edge do not
	/// collide. Example: ent1 at x 0 with width 10 and ent2 at x 10 give 0 + 10 &gt; 10, which
	/// fails, so the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Collides(Physics* _this, Entity* ent1, Entity* ent2)
	{
		int num2 = *(int*)((byte*)ent1 + 40);
		int num = *(int*)((byte*)ent2 + 40);
		if (*(int*)((byte*)ent1 + 48) + num2 > num)
		{
			int num3 = *(int*)((byte*)ent2 + 44);
			int num4 = *(int*)((byte*)ent1 + 44);
			if (num4 < *(int*)((byte*)ent2 + 52) + num3 && *(int*)((byte*)ent1 + 52) + num4 > num3 && num2 < *(int*)((byte*)ent2 + 48) + num)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// When the boxes overlap, computes four depths: num for pushing ent1 left, num5 right, num6 up
	/// and num12 down. The smallest moves ent1 flush against ent2, and +36 records the side (0
	/// left, 180 right, 270 up, 90 down). The recursive check then ends at once, because edge
	/// contact is not a collision. The method returns -1 on every path, so the outcome is read from
	/// +36 and the new position.
	/// </summary>
	internal static unsafe int ResolveCollision(Physics* _this, Entity* ent1, Entity* ent2)
	{
		if (Module1.Collides(_this, ent1, ent2))
		{
			int num4 = *(int*)((byte*)ent1 + 48);
			int num10 = *(int*)((byte*)ent2 + 40);
			int num9 = *(int*)((byte*)ent1 + 40);
			// Example: ent1 at x 95 with width 10, ent2 at x 100 with width 50, both with the same
			// y and height 10. num = 95 - 100 + 10 = 5, num5 = 50 - 95 + 100 = 55, and num6 and
			// num12 are 10, so ent1 moves to x 90 with direction 0.
			int num = num9 - num10 + num4;
			int num2 = *(int*)((byte*)ent2 + 48);
			int num5 = num2 - num9 + num10;
			int num8 = *(int*)((byte*)ent1 + 52);
			int num11 = *(int*)((byte*)ent2 + 44);
			int num3 = *(int*)((byte*)ent1 + 44);
			int num6 = num3 - num11 + num8;
			int num7 = *(int*)((byte*)ent2 + 52);
			int num12 = num7 - num3 + num11;
			// Each branch takes its overlap when none is smaller, so when two overlaps tie the
			// earlier branch pushes ent1 out. The final else records -1 when no overlap is positive.
			if (num > 0 && num <= num5 && num <= num6 && num <= num12)
			{
				*(int*)((byte*)ent1 + 40) = *(int*)((byte*)ent2 + 40) - num4;
				Module1.Move(ent1, 0, 0);
				*(int*)((byte*)ent1 + 36) = 0;
				Module1.ResolveCollision(_this, ent1, ent2);
			}
			else if (num5 > 0 && num5 <= num && num5 <= num6 && num5 <= num12)
			{
				*(int*)((byte*)ent1 + 40) = num2 + *(int*)((byte*)ent2 + 40);
				Module1.Move(ent1, 0, 0);
				*(int*)((byte*)ent1 + 36) = 180;
				Module1.ResolveCollision(_this, ent1, ent2);
			}
			else if (num6 > 0 && num6 <= num5 && num6 <= num && num6 <= num12)
			{
				*(int*)((byte*)ent1 + 44) = *(int*)((byte*)ent2 + 44) - num8;
				Module1.Move(ent1, 0, 0);
				*(int*)((byte*)ent1 + 36) = 270;
				Module1.ResolveCollision(_this, ent1, ent2);
			}
			else if (num12 > 0 && num12 <= num5 && num12 <= num && num12 <= num6)
			{
				*(int*)((byte*)ent1 + 44) = num7 + *(int*)((byte*)ent2 + 44);
				Module1.Move(ent1, 0, 0);
				*(int*)((byte*)ent1 + 36) = 90;
				Module1.ResolveCollision(_this, ent1, ent2);
			}
			else
			{
				*(int*)((byte*)ent1 + 36) = -1;
				return -1;
			}
		}
		return -1;
	}

	internal static unsafe Point* ConstructPoint(Point* _this, int eks, int why)
	{
		*(int*)_this = eks;
		*(int*)((byte*)_this + 4) = why;
		return _this;
	}

	/// <summary>
	/// Releases the tile's block list at offset 0; the tile's own ints need no cleanup.
	/// </summary>
	internal static unsafe void DestroyTile(Tile* _this)
	{
		Module1.TidyBlockVector((std.al*)_this);
	}

	internal static unsafe int GetTileType(Tile* _this)
	{
		return *(int*)((byte*)_this + 64);
	}

	internal static unsafe void SetTileIndex(Tile* _this, int new_value)
	{
		*(int*)((byte*)_this + 60) = new_value;
	}

	/// <summary>
	/// Same in-place string destruction as DestroyEntityReader, applied to the tile reader.
	/// </summary>
	internal static unsafe void DestroyTileReader(TileReader* _this)
	{
		Module1.DestroyString((std.basic_string*)_this);
	}
}
