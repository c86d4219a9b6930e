/*
 * Runs the settings form's auto-start click handler and checks, through the Task Scheduler's root
 * folder, that it creates the expected task with the highest run level, a single logon trigger and
 * a single action whose path ends in the program's executable name.
 */
using System;
using MelroLix;
using Microsoft.Win32.TaskScheduler;
using Xunit;

namespace App.Tests
{
    public class TaskTests
    {
        [Fact]
        public void RegisterForAutoStartRegistersTheLogonTask()
        {
            Environment.SetEnvironmentVariable("TASKSCHEDULER_FOLDER", App.TempDirectory());
            App.Start();
            var form = new SettingsForm();
            // Checked first so that a later Exists result can only come from the click.
            Assert.False(new TaskService().RootFolder.Tasks.Exists("Zenersys"));

            App.AnsweringMessageBoxes(() => App.Call(form, "RegisterForAutoStart_Click", form, EventArgs.Empty));

            Assert.True(new TaskService().RootFolder.Tasks.Exists("Zenersys"));
            TaskDefinition task = new TaskService().RootFolder.Tasks["Zenersys"].Definition;
            Assert.Equal(TaskRunLevel.Highest, task.Principal.RunLevel);
            Assert.IsType<LogonTrigger>(Assert.Single(task.Triggers));
            Assert.EndsWith("MelroLix.exe", Assert.Single(task.Actions).Path);
        }
    }
}
