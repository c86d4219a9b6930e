/*
 * Stand-in for the Windows Task Scheduler (Microsoft.Win32.TaskScheduler), which Linux lacks.
 * A registered task is written as <name>.xml into the folder named by the TASKSCHEDULER_FOLDER
 * environment variable, or else into TaskScheduler under the user's local application data.
 * Nothing runs the tasks; the folder only answers which tasks are registered and how.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskRunLevel
    {
        LUA,
        Highest,
    }

    public enum TaskCompatibility
    {
        AT,
        V1,
        V2,
        V2_1,
        V2_2,
        V2_3,
    }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; }

        public TaskService()
        {
            string folder = Environment.GetEnvironmentVariable("TASKSCHEDULER_FOLDER");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler");
            RootFolder = new TaskFolder(folder);
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike the library's TaskService, whose Dispose
        /// releases its connection to the Task Scheduler service.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class TaskFolder
    {
        public string Path { get; }
        public TaskCollection Tasks => new TaskCollection(this);

        internal TaskFolder(string path)
        {
            Path = path;
        }

        internal string FileOf(string name) => System.IO.Path.Combine(Path, name + ".xml");

        /// <summary>
        /// Registers the task under its name, replacing a task of the same name.
        /// </summary>
        public RegisteredTask RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Invalid task name.", nameof(path));
            Directory.CreateDirectory(Path);
            definition.ToXml(path).Save(FileOf(path));
            return new RegisteredTask(path, definition);
        }

        /// <summary>
        /// A name with no saved file is silently ignored in this stub, whereas the library's
        /// DeleteTask throws by default when the named task does not exist.
        /// </summary>
        public void DeleteTask(string name)
        {
            if (File.Exists(FileOf(name)))
                File.Delete(FileOf(name));
        }
    }

    public class TaskCollection
    {
        private readonly TaskFolder _folder;

        internal TaskCollection(TaskFolder folder)
        {
            _folder = folder;
        }

        public bool Exists(string taskName)
        {
            return File.Exists(_folder.FileOf(taskName));
        }

        public RegisteredTask this[string taskName]
        {
            get
            {
                string file = _folder.FileOf(taskName);
                return File.Exists(file) ? new RegisteredTask(taskName, TaskDefinition.FromXml(XDocument.Load(file))) : null;
            }
        }
    }

    public class RegisteredTask
    {
        public string Name { get; }
        public TaskDefinition Definition { get; }

        internal RegisteredTask(string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public TaskSettings Settings { get; } = new TaskSettings();
        public TriggerCollection Triggers { get; } = new TriggerCollection();
        public ActionCollection Actions { get; } = new ActionCollection();

        /// <summary>
        /// Only the description, run level, compatibility, each trigger's type and Enabled flag and
        /// the exec actions are written, so a task read back here carries nothing else, while the
        /// Task Scheduler stores the whole definition.
        /// </summary>
        internal XDocument ToXml(string name)
        {
            return new XDocument(new XElement("Task",
                new XAttribute("Name", name),
                new XElement("Description", RegistrationInfo.Description ?? string.Empty),
                new XElement("RunLevel", Principal.RunLevel),
                new XElement("Compatibility", Settings.Compatibility),
                new XElement("Triggers", Triggers.Select(t => new XElement(t.GetType().Name, new XAttribute("Enabled", t.Enabled)))),
                new XElement("Actions", Actions.Select(a => new XElement("Exec",
                    new XElement("Path", a.Path ?? string.Empty),
                    new XElement("Arguments", a.Arguments ?? string.Empty),
                    new XElement("WorkingDirectory", a.WorkingDirectory ?? string.Empty))))));
        }

        internal static TaskDefinition FromXml(XDocument document)
        {
            XElement root = document.Root;
            var definition = new TaskDefinition();
            definition.RegistrationInfo.Description = (string)root.Element("Description");
            definition.Principal.RunLevel = (TaskRunLevel)Enum.Parse(typeof(TaskRunLevel), (string)root.Element("RunLevel"));
            definition.Settings.Compatibility = (TaskCompatibility)Enum.Parse(typeof(TaskCompatibility), (string)root.Element("Compatibility"));
            foreach (XElement trigger in root.Element("Triggers").Elements())
            {
                // Only LogonTrigger elements are turned back into triggers, so a trigger of any
                // other Trigger subclass written by ToXml is gone after reload; the Task Scheduler
                // keeps every registered trigger.
                if (trigger.Name == nameof(LogonTrigger))
                    definition.Triggers.Add(new LogonTrigger { Enabled = (bool)trigger.Attribute("Enabled") });
            }
            foreach (XElement action in root.Element("Actions").Elements("Exec"))
            {
                definition.Actions.Add((string)action.Element("Path"), (string)action.Element("Arguments"), (string)action.Element("WorkingDirectory"));
            }
            return definition;
        }
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
    }

    public class TaskPrincipal
    {
        public TaskRunLevel RunLevel { get; set; }
    }

    public class TaskSettings
    {
        public TaskCompatibility Compatibility { get; set; } = TaskCompatibility.V2;
    }

    public abstract class Trigger
    {
        public bool Enabled { get; set; } = true;
    }

    public class LogonTrigger : Trigger
    {
    }

    public class TriggerCollection : List<Trigger>
    {
    }

    public class ExecAction
    {
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }

    public class ActionCollection : List<ExecAction>
    {
        public ExecAction Add(string path, string arguments, string workingDirectory)
        {
            var action = new ExecAction { Path = path, Arguments = arguments, WorkingDirectory = workingDirectory };
            Add(action);
            return action;
        }
    }
}
