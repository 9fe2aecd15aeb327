/*
 * Checks AsyncCommand in one test. Its can-execute predicate reads a view model property that the
 * command observes. It runs its task for normal input. An exception thrown by its delegate is
 * handed to the onException callback.
 */
using System;
using System.Threading.Tasks;
using Loop.Framework.Commands;
using Loop.Framework.Core.Mvvm;
using Xunit;

namespace Loop.Tests.Framework
{
    public class CommandTests
    {
        private class ViewModel : ObservableObject
        {
            private bool _canNavigate;

            public bool CanNavigate
            {
                get => _canNavigate;
                set => SetProperty(ref _canNavigate, value);
            }
        }

        [Fact]
        public async Task A_command_follows_the_observed_property_runs_its_task_and_hands_over_a_fault()
        {
            var viewModel = new ViewModel();
            // Execute returns no task, so these sources let the test await what the delegate did.
            var ran = new TaskCompletionSource<string>();
            var fault = new TaskCompletionSource<Exception>();
            var command = new AsyncCommand<string>(
                text => text == "fail" ? throw new InvalidOperationException(text) : Task.Run(() => ran.SetResult(text)),
                _ => viewModel.CanNavigate,
                onException: fault.SetResult).ObservesProperty(() => viewModel.CanNavigate);
            var changes = 0;
            command.CanExecuteChanged += (s, e) => changes++;

            viewModel.CanNavigate = true;
            viewModel.CanNavigate = true;
            command.Execute("go");
            command.Execute("fail");

            // Setting true twice should raise CanExecuteChanged only once, because the second set
            // leaves the value unchanged.
            Assert.Equal(1, changes);
            Assert.True(command.CanExecute(null));
            Assert.Equal("go", await ran.Task);
            Assert.Equal("fail", (await fault.Task).Message);
        }
    }
}
