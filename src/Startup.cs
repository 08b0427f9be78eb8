using System;
using System.Runtime.InteropServices;

/// <summary>
/// The rest of the module's C++ runtime start-up and tear-down: its state, its steps and its
/// exit lists.
/// </summary>
internal unsafe partial class Module1
{
	internal static bool defaultDomainInitializedPerProcess;

	internal static bool defaultDomainInitializedNative;

	internal static bool nativeStartedHere;

	internal static int domainCount;

	internal static void* __onexitbegin_m;

	internal static void* __onexitend_m;

	internal static uint __exit_list_size;

	internal static uint __native_dllmain_reason = 4294967295U;

	internal static uint __native_vcclrit_reason = 4294967295U;

	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// The module constructor: the first use of Module1 starts the module.
	/// </summary>
	static Module1()
	{
		Module1.ResetInitialized();
		Module1.ResetUninitialized();
		Module1.ResetIsDefaultDomain();
		Module1.ResetVtablesState();
		Module1.ResetNativeState();
		Module1.ResetPerProcessState();
		Module1.ResetPerAppDomainState();
		CrtImplementationDetails.LanguageSupport languageSupport;
		Module1.ConstructLanguageSupport(&languageSupport);
		try
		{
			Module1.Initialize(&languageSupport);
		}
		finally
		{
			Module1.DestroyLanguageSupport(&languageSupport);
		}
	}

	/// <summary>
	/// The module has both: _initatexit_m runs once per process, and its native part is C++ code
	/// with its runtime.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcess()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNative()
	{
		return true;
	}

	internal static unsafe void InitializeDefaultDomain()
	{
		Module1.DoNothing(null);
	}

	internal static unsafe void UninitializeDefaultDomain()
	{
		Module1.UninitializeDefaultDomain(null);
	}

	/// <summary>
	/// LanguageSupport::_Initialize: the default domain, vtables, native, per-process and
	/// per-app-domain steps, each recording its progress, then the unload handler.
	/// </summary>
	internal static unsafe void _Initialize(CrtImplementationDetails.LanguageSupport* _this)
	{
		Module1.isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (Module1.isDefaultDomain && Module1.NeedsInitialization())
		{
			Module1.InitializeDefaultAppDomain(_this);
		}
		// The host's loader leaves no vtables to fix up.
		Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load during vtable initialization.\n");
		Module1.initializedVtables = CrtImplementationDetails.Progress.State.Started;
		Module1.initializedVtables = CrtImplementationDetails.Progress.State.Finished;
		if (Module1.isDefaultDomain)
		{
			Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load during native initialization.\n");
			Module1.initializedNative = CrtImplementationDetails.Progress.State.Started;
			if (!Module1.IsSafeForManagedCode() || Module1.__native_startup_state == __enative_startup_state.initializing)
			{
				Module1.RaiseModuleError();
			}
			if (Module1.__native_startup_state == __enative_startup_state.uninitialized)
			{
				Module1.__native_startup_state = __enative_startup_state.initialized;
				Module1.nativeStartedHere = true;
			}
			Module1.defaultDomainInitializedNative = true;
			Module1.initializedNative = CrtImplementationDetails.Progress.State.Finished;
			Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load during process initialization.\n");
			Module1.initializedPerProcess = CrtImplementationDetails.Progress.State.Started;
			Module1._initatexit_m();
			Module1.defaultDomainInitializedPerProcess = true;
			Module1.initializedPerProcess = CrtImplementationDetails.Progress.State.Finished;
		}
		Module1.AssignRoot((StringRoot*)_this, "The C++ module failed to load during appdomain initialization.\n");
		Module1.initializedPerAppDomain = CrtImplementationDetails.Progress.State.Started;
		Module1._initatexit_app_domain();
		Module1.RegisterAppDomainCleanup();
		Module1.initializedPerAppDomain = CrtImplementationDetails.Progress.State.Finished;
		Module1.initialized = 1;
		Module1.InitializeUninitializer(_this);
	}

	/// <summary>
	/// Creates the at-exit lock: a handle to an object, kept in appDomainRoot.
	/// </summary>
	internal static unsafe void InitializeAtExitLock()
	{
		fixed (CrtImplementationDetails.ObjectRoot* root = &Module1.appDomainRoot)
		{
			*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(new object())).ToInt32();
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAtExitLockInitialized()
	{
		fixed (CrtImplementationDetails.ObjectRoot* root = &Module1.appDomainRoot)
		{
			return Module1.GetRootHandle(root) != null;
		}
	}

	/// <summary>
	/// The app-domain clean-up that RegisterAppDomainCleanup registers: frees the at-exit lock.
	/// </summary>
	internal static unsafe void FinalizeAtExitLock()
	{
		fixed (CrtImplementationDetails.ObjectRoot* root = &Module1.appDomainRoot)
		{
			Module1.DestroyRoot((StringRoot*)root);
		}
	}

	/// <summary>
	/// Adds a function to the app-domain exit list under the at-exit lock. The list's bytes are
	/// counted as 4 a slot, as _initatexit_app_domain allocated them, so it grows in time where a
	/// pointer is 8.
	/// </summary>
	internal static unsafe int _atexit_m_appdomain(delegate*<void> func)
	{
		fixed (CrtImplementationDetails.ObjectRoot* root = &Module1.appDomainRoot)
		{
			lock (((GCHandle)Module1.GetRootHandle(root)).Target)
			{
				uint count = (uint)((void**)Module1.__onexitend_app_domain - (void**)Module1.__onexitbegin_app_domain);
				if ((count + 1U) * (uint)sizeof(void*) > Module1.__exit_list_size_app_domain * 4U)
				{
					Module1.__exit_list_size_app_domain *= 2U;
					IntPtr list = Marshal.ReAllocHGlobal((IntPtr)Module1.__onexitbegin_app_domain, (IntPtr)(Module1.__exit_list_size_app_domain * 4U));
					Module1.__onexitbegin_app_domain = list.ToPointer();
					Module1.__onexitend_app_domain = (void**)Module1.__onexitbegin_app_domain + count;
				}
				*(delegate*<void>*)Module1.__onexitend_app_domain = func;
				Module1.__onexitend_app_domain = (void**)Module1.__onexitend_app_domain + 1;
			}
		}
		return 0;
	}

	internal static unsafe void _app_exit_callback()
	{
		Module1.RunExitList(ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain);
	}

	internal static unsafe void _exit_callback()
	{
		Module1.RunExitList(ref Module1.__onexitbegin_m, ref Module1.__onexitend_m);
	}

	/// <summary>
	/// Empties an exit list, then calls its functions last-first and frees it.
	/// </summary>
	internal static unsafe void RunExitList(ref void* begin, ref void* end)
	{
		void** first = (void**)begin;
		void** last = (void**)end;
		begin = null;
		end = null;
		if (first != null)
		{
			while (last != first)
			{
				last--;
				((delegate*<void>)(*last))();
			}
			Marshal.FreeHGlobal((IntPtr)first);
		}
	}
}
