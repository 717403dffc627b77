/*
 * Static helpers that start, stop and wait for Windows services through ServiceController, each
 * with one overload for the local machine and one that takes a machine name. Start and stop calls
 * act only when the service's status allows it, and they return without waiting for the change.
 * The waiting methods can first start or stop the service, then poll its status once a second
 * until it reaches Running or Stopped. They throw if an optional timeout in seconds runs out. The
 * shorter overloads forward with no start or stop and a timeout of 0, which waits without limit.
 */
using System;
using System.ServiceProcess;
using System.Threading;

namespace Snail
{
    public class Windows32ProcessHelper
    {
        #region 启动服务

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void StartService(string serviceName)
        {
            // Each call opens its own ServiceController and disposes it on exit, so no state is
            // shared between calls.
            using (ServiceController sc = new ServiceController(serviceName))
            {
                //启动服务
                if (sc.Status == ServiceControllerStatus.Stopped || sc.Status == ServiceControllerStatus.StopPending)
                {
                    // A stopping service is first waited on until it is Stopped, with no time
                    // limit, so Start is only called on a fully stopped service.
                    if (sc.Status == ServiceControllerStatus.StopPending)
                        sc.WaitForStatus(ServiceControllerStatus.Stopped);
                    sc.Start();
                }
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        public static void StartService(string serviceName, string machineName)
        {
            // Same as the local overload, but against the named machine.
            using (ServiceController sc = new ServiceController(serviceName, machineName))
            {
                //启动服务
                if (sc.Status == ServiceControllerStatus.Stopped || sc.Status == ServiceControllerStatus.StopPending)
                {
                    if (sc.Status == ServiceControllerStatus.StopPending)
                        sc.WaitForStatus(ServiceControllerStatus.Stopped);
                    sc.Start();
                }
            }
        }

        #endregion

        #region 停止服务

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void StopService(string serviceName)
        {
            using (ServiceController sc = new ServiceController(serviceName))
            {
                //停止服务
                if (sc.Status.Equals(ServiceControllerStatus.Running)
                    || sc.Status.Equals(ServiceControllerStatus.StartPending))
                {
                    // Reached only for a running or starting service. Stop returns without waiting
                    // for Stopped, so callers that need that should use WatingServiceIsStopped.
                    sc.Stop();
                }
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        public static void StopService(string serviceName, string machineName)
        {
            using (ServiceController sc = new ServiceController(serviceName, machineName))
            {
                //停止服务
                if (sc.Status.Equals(ServiceControllerStatus.Running)
                    || sc.Status.Equals(ServiceControllerStatus.StartPending))
                {
                    sc.Stop();
                }
            }
        }
        #endregion

        #region 等待启动和停止
        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void WatingServiceIsRuning(string serviceName)
        {
            // With isStart false and timeout 0, this only watches, never starts the service, and
            // waits without limit.
            WatingServiceIsRuning(serviceName, false,0);
        }

        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        public static void WatingServiceIsRuning(string serviceName, string machineName)
        {
            WatingServiceIsRuning(serviceName, machineName, false,0);
        }

        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="isStart">启动服务</param>
        public static void WatingServiceIsRuning(string serviceName, Boolean isStart)
        {
            WatingServiceIsRuning(serviceName, isStart, 0);
        }

        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        /// <param name="isStart">启动服务</param>
        public static void WatingServiceIsRuning(string serviceName, string machineName, Boolean isStart)
        {
            WatingServiceIsRuning(serviceName, machineName, isStart,0);
        }

        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="isStart">启动服务</param>
        public static void WatingServiceIsRuning(string serviceName, Boolean isStart,int timeout)
        {
            // The clock starts before any start request, so the timeout also covers any time spent
            // waiting for a stopping service to stop.
            DateTime start = DateTime.Now;
            using (ServiceController sc = new ServiceController(serviceName))
            {
                if (isStart)
                {
                    // A service that is already running or starting is not started again; it is
                    // only waited for.
                    if (sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
                    {
                        if (sc.Status == ServiceControllerStatus.StopPending)
                            sc.WaitForStatus(ServiceControllerStatus.Stopped);
                        sc.Start();
                    }
                }
                while (true)
                {
                    // Refresh makes ServiceController read the status again. Without it, the loop
                    // would keep seeing the value it read earlier.
                    sc.Refresh();
                    if (sc.Status == ServiceControllerStatus.Running)
                        break;
                    // timeout is in seconds and only counts when it is above 0. For example, with
                    // timeout 30 and a service that never runs, the check fails after about 30
                    // one-second sleeps and the exception is thrown.
                    if (timeout > 0)
                    {
                        if ((DateTime.Now - start).TotalSeconds >= timeout)
                        {
                            throw new Exception("等待 " + serviceName + " 服务启动超时。");
                        }
                    }
                    // Polls once per second, so a reached state can be noticed up to a second
                    // late.
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// 等待服务启动运行
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        /// <param name="isStart">启动服务</param>
        public static void WatingServiceIsRuning(string serviceName, string machineName, Boolean isStart,int timeout)
        {
            // Same steps as the local overload, but against the named machine.
            DateTime start = DateTime.Now;
            using (ServiceController sc = new ServiceController(serviceName, machineName))
            {
                if (isStart)
                {
                    if (sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
                    {
                        if (sc.Status == ServiceControllerStatus.StopPending)
                            sc.WaitForStatus(ServiceControllerStatus.Stopped);
                        sc.Start();
                    }
                }
                while (true)
                {
                    sc.Refresh();
                    if (sc.Status == ServiceControllerStatus.Running)
                        break;
                    if (timeout > 0)
                    {
                        if ((DateTime.Now - start).TotalSeconds >= timeout)
                        {
                            throw new Exception("等待 " + serviceName + " 服务启动超时。");
                        }
                    }
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void WatingServiceIsStopped(string serviceName)
        {
            // With isStop false and timeout 0, this only watches, never stops the service, and
            // waits without limit.
            WatingServiceIsStopped(serviceName, false, 0);
        }

        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        public static void WatingServiceIsStopped(string serviceName, string machineName)
        {
            WatingServiceIsStopped(serviceName, machineName, false, 0);
        }
        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="isStop">停止服务</param>
        public static void WatingServiceIsStopped(string serviceName, Boolean isStop)
        {
            WatingServiceIsStopped(serviceName, isStop, 0);
        }

        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        /// <param name="isStop">停止服务</param>
        public static void WatingServiceIsStopped(string serviceName, string machineName, Boolean isStop)
        {
            WatingServiceIsStopped(serviceName, machineName, isStop, 0);
        }

        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="isStop">停止服务</param>
        public static void WatingServiceIsStopped(string serviceName, Boolean isStop,int timeout)
        {
            DateTime start = DateTime.Now;
            using (ServiceController sc = new ServiceController(serviceName))
            {
                if (isStop)
                {
                    // Stop is requested only when the service is neither stopped nor already
                    // stopping.
                    if (sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending)
                    {
                        sc.Stop();
                    }
                }
                while (true)
                {
                    sc.Refresh();
                    // Only Stopped ends the loop. A service that stays Paused or Running keeps it
                    // polling until the timeout, or forever when timeout is 0.
                    if (sc.Status == ServiceControllerStatus.Stopped)
                        break;
                    if (timeout > 0)
                    {
                        if ((DateTime.Now - start).TotalSeconds >= timeout)
                        {
                            throw new Exception("等待 " + serviceName + " 服务停止超时。");
                        }
                    }
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// 等待服务停止
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <param name="machineName">服务器名称</param>
        /// <param name="isStop">停止服务</param>
        public static void WatingServiceIsStopped(string serviceName, string machineName, Boolean isStop,int timeout)
        {
            // Same steps as the local overload, but against the named machine.
            DateTime start = DateTime.Now;
            using (ServiceController sc = new ServiceController(serviceName, machineName))
            {
                if (isStop)
                {
                    if (sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending)
                    {
                        sc.Stop();
                    }
                }
                while (true)
                {
                    sc.Refresh();
                    if (sc.Status == ServiceControllerStatus.Stopped)
                        break;
                    if (timeout > 0)
                    {
                        if ((DateTime.Now - start).TotalSeconds >= timeout)
                        {
                            throw new Exception("等待 " + serviceName + " 服务停止超时。");
                        }
                    }
                    Thread.Sleep(1000);
                }
            }

        }
        #endregion
    }
}
