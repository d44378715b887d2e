using System;
using System.Threading.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;
using Xunit;

namespace RENNONOR.Tests
{
    public class WorkflowTests
    {
        class DoubleTask : WorkflowTask
        {
            protected override void StartExecution()
            {
                Output["value"] = (int)FirstInputMatchingKey("seed") * 2;
                OnFinished();
            }
        }

        class AddOneTask : WorkflowTask
        {
            protected override void StartExecution()
            {
                // "value" comes from the child task's output.
                Output["result"] = (int)FirstInputMatchingKey("value") + 1;
                OnFinished();
            }
        }

        class SumInput : WorkflowInput
        {
            public int Seed;
        }

        class SumOutput : WorkflowOutput
        {
            public int Result;
        }

        class SumWorkflow : Workflow
        {
            DoubleTask _double;
            AddOneTask _addOne;

            public SumWorkflow(SumInput input) : base(input) { }

            protected override void CreateTasks()
            {
                _double = new DoubleTask();
                _addOne = new AddOneTask();
            }

            protected override void ConfigureTasks() => _double.StaticInput["seed"] = ((SumInput)Input).Seed;

            protected override void CreateGraph()
            {
                RootTask.AddChild(_addOne);
                _addOne.AddChild(_double);
            }

            protected override WorkflowOutput FinalOutput() => new SumOutput { Result = (int)_addOne.Output["result"] };
        }

        // A graph of the root task alone: Start refuses it.
        class EmptyWorkflow : Workflow
        {
            public EmptyWorkflow() : base(new SumInput()) { }

            protected override WorkflowOutput FinalOutput() => new SumOutput();
        }

        // A task that finishes only when the test lets it.
        class HoldTask : WorkflowTask
        {
            protected override void StartExecution() { }

            public void Release() => OnFinished();
        }

        class HoldWorkflow : Workflow
        {
            public readonly HoldTask Hold = new HoldTask();

            public HoldWorkflow() : base(new SumInput()) { }

            protected override void CreateGraph() => RootTask.AddChild(Hold);

            protected override WorkflowOutput FinalOutput() => new SumOutput();
        }

        [Fact]
        public async Task WorkflowManagerRunsTaskTreeAndReportsFinalOutput()
        {
            var manager = new WorkflowManager();
            var done = new TaskCompletionSource<WorkflowFinishedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            manager.Finished += (s, e) => done.TrySetResult(e);
            manager.Failed += (s, e) => done.TrySetException(new Exception($"{e.FailedTask?.GetType().Name}: {e.Error}"));
            var workflow = new SumWorkflow(new SumInput { Seed = 20 });

            Assert.True(manager.Run(workflow));
            var finished = await done.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Same(workflow, finished.Workflow);
            Assert.Equal(41, ((SumOutput)finished.Output).Result);
            Assert.Equal(Workflow.STATE.FINISHED, workflow.State);
            Assert.Equal(1f, workflow.Progress);
        }

        [Fact]
        public async Task WorkflowQueuedAfterOneThatCannotStartStillRuns()
        {
            var manager = new WorkflowManager();
            var done = new TaskCompletionSource<WorkflowFinishedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            manager.Finished += (s, e) => done.TrySetResult(e);
            var workflow = new SumWorkflow(new SumInput { Seed = 1 });

            Assert.True(manager.Run(new EmptyWorkflow()));
            Assert.True(manager.Run(workflow));
            var finished = await done.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Same(workflow, finished.Workflow);
            Assert.Equal(3, ((SumOutput)finished.Output).Result);
        }

        [Fact]
        public async Task WorkflowCanceledWhileQueuedNeverRuns()
        {
            var manager = new WorkflowManager();
            var finished = new System.Collections.Concurrent.ConcurrentQueue<Workflow>();
            var last = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var holding = new HoldWorkflow();
            var canceled = new SumWorkflow(new SumInput { Seed = 1 });
            var next = new SumWorkflow(new SumInput { Seed = 2 });
            manager.Finished += (s, e) => { finished.Enqueue(e.Workflow); if (e.Workflow == next) last.TrySetResult(true); };

            Assert.True(manager.Run(holding));
            Assert.True(manager.Run(canceled));
            Assert.True(manager.Cancel(canceled));
            Assert.True(manager.Run(next));
            holding.Hold.Release();
            await last.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal(new Workflow[] { holding, next }, finished);
        }
    }
}
