// Tests of the worklist's function store (part 003): functions registered on the app, role and UI
// levels, enabled, locked and executed through FunctionalityController.
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Tests.Functionality
{
    /// <summary>
    /// Drives FunctionalityController through its static API on a store that is initialized again
    /// for every test: handlers are put straight into the app-level store, reached by reflection,
    /// and are then enabled, locked, executed or removed through the controller, with its enabled,
    /// locked and removed events recorded. The tests pin down the rules the store keeps: only an
    /// enabled function runs, a running function can't start again inside itself, an exception
    /// frees it, the first registration of an ID wins, role functions live on their own level and
    /// go with initialize, and context-dependent functions go to the UI level.
    /// </summary>
    [Collection("UserSettings")]
    public class FunctionalityDispatchTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs before each one,
        /// and the shared "UserSettings" collection keeps these tests from running in parallel with
        /// the other classes that touch the same static state.
        /// </summary>
        public FunctionalityDispatchTests()
        {
            Tests.Workflow.WorklistTestFolders.takeMainWindowClassLoadFailure();
            // A fresh initialize per test keeps one test's registrations out of the next, which
            // the last assertion of the role test relies on.
            FunctionalityController.initialize();
        }

        /// <summary>The store the app-level registrations go to.</summary>
        private static EnabledFunctionalities AppLevel
        {
            get
            {
                // Reads a private static field by name: if the field is renamed, GetField returns
                // null and the GetValue call throws a NullReferenceException in every test that
                // uses AppLevel.
                return (EnabledFunctionalities)typeof(FunctionalityController)
                    .GetField("m_AppDependentFunctionalities", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            }
        }

        [Fact]
        public void ExecuteRunsTheHandlerOfAnEnabledFunctionOnly()
        {
            int runs = 0;
            // Registered with its enabled flag false, so the first execute below must do nothing.
            AppLevel.addFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL, false, () => runs++);

            // Executing a disabled function is a silent no-op: no exception, and the handler is
            // not called.
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL);
            Assert.Equal(0, runs);

            FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL);
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL);
            // The overload taking the plain ID string reaches the same handler, so runs ends at 2.
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL.ID);
            Assert.Equal(2, runs);

            // Unknown functions are ignored.
            FunctionalityController.executeFunctionality(new FunctionalityID("NOT_REGISTERED"));
            // An unknown ID neither throws on execute nor counts as enabled.
            Assert.False(FunctionalityController.isFunctionalityEnabled(new FunctionalityID("NOT_REGISTERED")));
        }

        [Fact]
        public void AudioAndAdaptivePlaybackKeysGetTheirOwnID()
        {
            List<FunctionalityID> calls = new List<FunctionalityID>();
            // The casts pick the delegate type; handlers of these two types are given the
            // FunctionalityID they were executed for, so calls records the IDs in execute order.
            AppLevel.addFunctionality(FunctionalityID.FUNC_SPEED_UP, true, (DelAudioFunctionality)calls.Add);
            AppLevel.addFunctionality(FunctionalityID.PR_FUNC_ADAPT_PB3, true, (DelAdaptivePBFunctionality)calls.Add);

            FunctionalityController.executeFunctionality(FunctionalityID.FUNC_SPEED_UP);
            FunctionalityController.executeFunctionality(FunctionalityID.PR_FUNC_ADAPT_PB3);

            Assert.Equal(new[] { FunctionalityID.FUNC_SPEED_UP, FunctionalityID.PR_FUNC_ADAPT_PB3 }, calls);
            // The adaptive playback ID carries its own function type, which handlers can branch
            // on.
            Assert.Equal(enFunctionalityType.AdaptivePlayback, calls[1].FunctionType);
        }

        [Fact]
        public void FunctionDoesNotRunAgainWhileRunningAndIsFreedAfterAnException()
        {
            int runs = 0;
            bool fail = true;
            // The handler calls itself again while running: the function must report itself not
            // executable, and the nested execute must be ignored, so runs stays at 1 instead of
            // recursing.
            AppLevel.addFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER, true, () =>
            {
                runs++;
                Assert.False(FunctionalityController.isFunctionalityExecutableNow(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER));
                FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER);
                if (fail)
                    throw new InvalidOperationException("handler failed");
            });

            // The handler's exception reaches the caller of executeFunctionality unchanged.
            Assert.Throws<InvalidOperationException>(() => FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER));
            Assert.Equal(1, runs);

            fail = false;
            // After that exception the running mark is cleared again, so the function can run a
            // second time.
            Assert.True(FunctionalityController.isFunctionalityExecutableNow(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER));
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void EnabledChangedIsRaisedOnlyWhenTheStateChangesAndOnlyAllowedFunctionsGetEnabled()
        {
            List<bool> events = new List<bool>();
            // Filtered on one ID, because other registrations may also raise the static event.
            DelFunctionalityEnabledChanged onChanged = (id, enabled) => { if (id == FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION) events.Add(enabled); };
            AppLevel.addFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION, false, () => { });
            // Registered through the overload with a further false flag; the final assertion
            // expects enableFunctionality to leave this function disabled.
            AppLevel.addFunctionality(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG, false, false, () => { });
            FunctionalityController.FunctionalityEnabledChanged += onChanged;
            try
            {
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION);
                // The second enable meets an already enabled function and raises no event, so only
                // the enable and the disable are recorded: { true, false }.
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION);
                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION);
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG);
            }
            finally
            {
                // The events are static and outlive the test, so the handler is removed even when
                // an assertion fails.
                FunctionalityController.FunctionalityEnabledChanged -= onChanged;
            }

            Assert.Equal(new[] { true, false }, events);
            Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG));
        }

        [Fact]
        public void LockingDisablesWithoutEnabledEventAndUnlockingDoesNotEnable()
        {
            int enabledEvents = 0;
            List<bool> lockEvents = new List<bool>();
            DelFunctionalityEnabledChanged onEnabled = (id, enabled) => enabledEvents++;
            DelFunctionalityLockedChanged onLocked = (id, locked) => lockEvents.Add(locked);
            // Registered enabled, so the lock below has a state to take away.
            AppLevel.addFunctionality(FunctionalityID.MNU_EDIT_RENAME_DICT, true, () => { });
            FunctionalityController.FunctionalityEnabledChanged += onEnabled;
            FunctionalityController.FunctionalityLockedChanged += onLocked;
            try
            {
                // Locking disables the function but raises only the locked event, never the
                // enabled one.
                FunctionalityController.lockFunctionality(FunctionalityID.MNU_EDIT_RENAME_DICT);
                Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_EDIT_RENAME_DICT));

                // Unlocking raises the locked event with false yet leaves the function disabled;
                // it has to be enabled again on its own.
                FunctionalityController.unlockFunctionality(FunctionalityID.MNU_EDIT_RENAME_DICT);
                Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_EDIT_RENAME_DICT));
            }
            finally
            {
                FunctionalityController.FunctionalityEnabledChanged -= onEnabled;
                FunctionalityController.FunctionalityLockedChanged -= onLocked;
            }

            Assert.Equal(0, enabledEvents);
            Assert.Equal(new[] { true, false }, lockEvents);
        }

        [Fact]
        public void FirstRegistrationWinsOnTheSameAndOnAHigherLevel()
        {
            string ran = null;
            AppLevel.addFunctionality(FunctionalityID.MNU_FOLDER_RENAME, true, () => ran = "app");
            // A second app-level registration of the same ID is ignored, so the "app again"
            // handler never runs.
            AppLevel.addFunctionality(FunctionalityID.MNU_FOLDER_RENAME, true, () => ran = "app again");
            // A context-dependent function goes to the UI level, which sees the app level first.
            FunctionalityController.addContextDependentFunctionality(FunctionalityID.MNU_FOLDER_RENAME);

            FunctionalityController.executeFunctionality(FunctionalityID.MNU_FOLDER_RENAME);

            Assert.Equal("app", ran);
        }

        [Fact]
        public void RoleFunctionsAreRegisteredOnTheRoleLevelAndDroppedByInitialize()
        {
            // Registers the Typist functions of the transcription app on the role level, not the
            // app level, which the null lookup below shows.
            FunctionalityController.registerRoleDependentFunctionalities(WorklistAppType.Transcription, enWorklistUserRoleEnum.Typist);

            Assert.Null(AppLevel.getFunctionality(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION));
            Assert.True(FunctionalityController.isFunctionalityEnabled(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION));
            // Functions of other roles stay disabled for a typist.
            Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE));
            Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.PR_REC_STOP_DICT_TOGGLE));

            // initialize drops the role level too, so the typist function is no longer enabled.
            FunctionalityController.initialize();
            Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION));
        }

        [Fact]
        public void ContextDependentFunctionIsAddedEnabledAndRemovedWithItsEvent()
        {
            List<FunctionalityID> removed = new List<FunctionalityID>();
            // The method group becomes the removal handler, so removed collects every removed ID
            // in order.
            DelFunctionalityRemoved onRemoved = removed.Add;
            FunctionalityController.FunctionalityRemoved += onRemoved;
            try
            {
                FunctionalityController.addContextDependentFunctionality(FunctionalityID.MNU_FOLDER_DELETE);
                // A context-dependent function with a handler is added enabled and can run at
                // once.
                Assert.True(FunctionalityController.isFunctionalityExecutableNow(FunctionalityID.MNU_FOLDER_DELETE));

                // Removing it raises FunctionalityRemoved and leaves it disabled.
                FunctionalityController.removeContextDependentFunctionality(FunctionalityID.MNU_FOLDER_DELETE);
                Assert.False(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_FOLDER_DELETE));

                // A function without a handler in the table is registered but never executable.
                FunctionalityController.addContextDependentFunctionality(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER);
                Assert.True(FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER));
                Assert.False(FunctionalityController.isFunctionalityExecutableNow(FunctionalityID.MNU_TREE_CREATE_TOP_FOLDER));
            }
            finally
            {
                FunctionalityController.FunctionalityRemoved -= onRemoved;
            }

            // Only the removed function is reported; the top-folder function is still registered
            // when the handler is detached.
            Assert.Equal(new[] { FunctionalityID.MNU_FOLDER_DELETE }, removed);
        }
    }
}
