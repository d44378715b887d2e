// Stand-in for Xamarin.Essentials.Permissions (the served netstandard build throws). Nobody sits at the
// headless host to answer a permission prompt, so a request is answered as the host says (granted unless
// it set otherwise through SetAnswer) and the answer is kept, as the phone keeps it: until asked, a
// permission checks as denied.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        static readonly object _lock = new object();
        static readonly Dictionary<Type, PermissionStatus> _statuses = new Dictionary<Type, PermissionStatus>();
        static readonly Dictionary<Type, PermissionStatus> _answers = new Dictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        // How the (absent) user answers the next requests for this permission.
        internal static void SetAnswer<TPermission>(PermissionStatus answer)
            where TPermission : BasePermission
        {
            lock (_lock)
                _answers[typeof(TPermission)] = answer;
        }

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            public override Task<PermissionStatus> CheckStatusAsync()
            {
                lock (_lock)
                    return Task.FromResult(_statuses.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Denied);
            }

            public override Task<PermissionStatus> RequestAsync()
            {
                lock (_lock)
                {
                    var answer = _answers.TryGetValue(GetType(), out var a) ? a : PermissionStatus.Granted;
                    _statuses[GetType()] = answer;
                    return Task.FromResult(answer);
                }
            }
        }

        public class Photos : BasePlatformPermission
        {
        }
    }
}
