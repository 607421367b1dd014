/*
 * Static helpers for the server_info class. They fetch strings by integer index, add and remove
 * delegates, invoke a PropertyChanged handler, and run type and instance initialization hooks. The
 * other part of the class calls them from its event accessors, its setters and its constructors.
 */
namespace ObmeNia.Service.ocsService
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using zNiI4E5BCtDIeX2ZOu;

    public partial class server_info
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int index)
        {
            // The result is typed object, so every caller casts it to string. The setters use it
            // to get the property name passed with each change notification.
            return JvcPLNnlO0s99rHu6y.HoWxXgoKb(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineHandlers(object first, object second)
        {
            // If first is null, Delegate.Combine returns second, so the first subscription simply
            // stores the new handler.
            return System.Delegate.Combine((Delegate) first, (Delegate) second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveHandler(object source, object handler)
        {
            // If handler is not in the list, Delegate.Remove returns source unchanged. Removing
            // the only handler yields null.
            return System.Delegate.Remove((Delegate) source, (Delegate) handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeHandler(object handler, object sender, object args)
        {
            ((PropertyChangedEventHandler) handler)(sender, (PropertyChangedEventArgs) args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeInstance()
        {
            AEJ1l2HXek8M6gJJN1.i8QO9lNqVxxLTYJrQy.A6o4BcLzJbFuq();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeType()
        {
            cHlYVkcl40fkNn2WQe.L5XJEftZl40kR7OGGP.kLjw4iIsCLsZtxc4lksN0j();
        }
    }
}
