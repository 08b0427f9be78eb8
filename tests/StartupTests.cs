/*
 * Checks the module's start-up bookkeeping. First use should leave every start-up stage finished,
 * the per-domain exit list should run in reverse order exactly once on unload, and a failed
 * Initialize should report its error and restore the domain count. calls records the order in
 * which the two exit functions run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public unsafe class StartupTests
{
	private static readonly List<int> calls = new List<int>();

	private static void First()
	{
		StartupTests.calls.Add(1);
	}

	private static void Second()
	{
		StartupTests.calls.Add(2);
	}

	[Fact]
	public void FirstUseStartsTheModule()
	{
		Assert.Equal(1, Module1.initialized);
		Assert.True(Module1.isDefaultDomain);
		Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedVtables);
		Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedNative);
		Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerProcess);
		Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerAppDomain);
	}

	[Fact]
	public void DomainUnloadRunsTheExitListLastFirstOnce()
	{
		// Resets the exit list and the uninitialized flag so that DomainUnload has work to do.
		// Second is registered last, so it is expected to run first, and the repeat call must add
		// nothing.
		Module1._initatexit_app_domain();
		Module1.uninitialized = 0;
		Module1._atexit_m_appdomain(&StartupTests.First);
		Module1._atexit_m_appdomain(&StartupTests.Second);
		Module1.DomainUnload(null, EventArgs.Empty);
		Module1.DomainUnload(null, EventArgs.Empty);
		Assert.Equal(new[] { 2, 1 }, StartupTests.calls);
	}

	[Fact]
	public void FailedInitializeUndoesTheDomainCountAndSurfacesTheMessage()
	{
		int domains = Module1.domainCount;
		CrtImplementationDetails.LanguageSupport languageSupport;
		Module1.ConstructLanguageSupport(&languageSupport);
		// The loader lock is held: managed code may not start the native part.
		Module1.__native_dllmain_reason = 1U;
		// Initialize is expected to throw a FileLoadException with this message, wrapping an
		// InvalidOperationException.
		try
		{
			Module1.Initialize(&languageSupport);
			Assert.Fail("Initialize did not fail");
		}
		catch (FileLoadException e)
		{
			Assert.Equal("The C++ module failed to load during native initialization.\n", e.Message);
			Assert.IsType<InvalidOperationException>(e.InnerException);
		}
		finally
		{
			// Puts back the reason value and the native stage so later tests see a finished
			// module, then tears down the language support.
			Module1.__native_dllmain_reason = 4294967295U;
			Module1.initializedNative = CrtImplementationDetails.Progress.State.Finished;
			Module1.DestroyLanguageSupport(&languageSupport);
		}
		// The domain count returning to its earlier value shows that the failed Initialize undid
		// its increment.
		Assert.Equal(domains, Module1.domainCount);
	}
}
