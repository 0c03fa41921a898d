public delegate void TaskHandler();
