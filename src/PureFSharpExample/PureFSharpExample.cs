/*
 * When the view controller appears, it starts an F# async workflow on the calling thread. The
 * workflow asks the Xamarin.Essentials geolocation API for a medium-accuracy fix with a
 * three-second timeout and prints the latitude and longitude, or prints the exception message if
 * the request fails. The workflow is built from FSharpFunc subclasses. GeolocationWorkflow wraps
 * LocationRequestWorkflow in TryWith with ExceptionHandler, and LocationRequestWorkflow binds the
 * awaited task to LocationPrinter. All of these closures share the one default async builder
 * passed down from ViewDidAppear.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace PureFSharpExample
{
    [global::System.Serializable]
    [global::Foundation.Register("ViewController")]
    public class ViewController : global::UIKit.UIViewController
    {
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            // DefaultAsyncBuilder is the builder behind F# async blocks; passing this one instance
            // into every closure means Delay, Bind, Zero and TryWith all come from the same
            // builder.
            global::Microsoft.FSharp.Control.FSharpAsyncBuilder builder = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay defers the work, so GeolocationWorkflow.Invoke runs only when the async is
            // started. A new GeolocationRequest is therefore created on each start rather than
            // here.
            var tryToGetLocation = builder.Delay<Unit>(new global::App.Geolocation.GeolocationFlow.GeolocationWorkflow(builder));
            // StartImmediate runs the workflow synchronously on the current thread until its first
            // real wait, then resumes after the location task completes. Passing null for the
            // cancellation option means no explicit token is supplied.
            FSharpAsync.StartImmediate(tryToGetLocation, null);
        }
    }

    [global::System.Serializable]
    [global::Foundation.Register("AppDelegate")]
    public class AppDelegate : global::UIKit.UIApplicationDelegate
    {
        /// <summary>
        /// Backing store for the Window override; UIKit assigns and reads the application's window
        /// through that property, and this field keeps the reference.
        /// </summary>
        internal global::UIKit.UIWindow MainWindow;

        public override global::UIKit.UIWindow Window
        {
            get
            {
                return this.MainWindow;
            }
            set
            {
                this.MainWindow = value;
            }
        }
    }
}
namespace App.Geolocation
{
    /// <summary>
    /// Holds the function objects that together make up the geolocation async workflow; each one
    /// captures only the state it needs to run its step.
    /// </summary>
    static class GeolocationFlow
    {
        [global::System.Serializable]
        internal sealed class DoubleToUnitFunc : global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit> Function;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DoubleToUnitFunc(global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit> function)
            {
                this.Function = function;
            }
            /// <summary>
            /// Receives the second, longitude argument and forwards it to the partially applied
            /// printf function, which then writes the full line and returns unit.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(double longitude)
            {
                return this.Function.Invoke(longitude);
            }
        }
        [global::System.Serializable]
        internal sealed class LatitudeCurryFunc : global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>> CurriedFunction;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LatitudeCurryFunc(global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>> curriedFunction)
            {
                this.CurriedFunction = curriedFunction;
            }
            /// <summary>
            /// Applies latitude to the curried printf function and gets back a function still
            /// waiting for longitude, which is wrapped in DoubleToUnitFunc.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit> Invoke(double latitude)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit> partial = this.CurriedFunction.Invoke(latitude);
                return new global::App.Geolocation.GeolocationFlow.DoubleToUnitFunc(partial);
            }
        }
        [global::System.Serializable]
        internal sealed class LocationPrinter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Essentials.Location, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsyncBuilder Builder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LocationPrinter(global::Microsoft.FSharp.Control.FSharpAsyncBuilder builder)
            {
                this.Builder = builder;
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Xamarin.Essentials.Location location)
            {
                // The format has two %f specifiers, so PrintFormatLine yields a curried double ->
                // double -> unit function that writes to standard output with a trailing newline.
                global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>> printer = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatLine<global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.FSharpFunc<double, global::Microsoft.FSharp.Core.Unit>>, global::System.IO.TextWriter, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, global::System.Tuple<double, double>>("Location : Lat = %f Long = %f"));
                // InvokeFast supplies both arguments in one call, latitude first. For example,
                // latitude 47.6 and longitude -122.3 print "Location : Lat = 47.600000 Long =
                // -122.300000", since %f defaults to six decimals. If location were null, reading
                // Latitude would throw inside the TryWith scope, and ExceptionHandler would report
                // it.
                global::Microsoft.FSharp.Core.FSharpFunc<double, double>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(new global::App.Geolocation.GeolocationFlow.LatitudeCurryFunc(printer), location.Latitude, location.Longitude);
                // Zero is an async that completes with unit, which ends the successful path of the
                // workflow.
                return this.Builder.Zero();
            }
        }
        [global::System.Serializable]
        internal sealed class LocationRequestWorkflow : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsyncBuilder Builder;
            /// <summary>
            /// Created by GeolocationWorkflow for each run and held here until Invoke passes it to
            /// GetLocationAsync.
            /// </summary>
            public global::Xamarin.Essentials.GeolocationRequest request;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LocationRequestWorkflow(global::Microsoft.FSharp.Control.FSharpAsyncBuilder builder, global::Xamarin.Essentials.GeolocationRequest request)
            {
                this.Builder = builder;
                this.request = request;
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // AwaitTask turns the Task<Location> into an async, and a faulted task's exception
                // is raised inside the async so the surrounding TryWith catches it. On success,
                // Bind hands the Location to LocationPrinter.
                return this.Builder.Bind<global::Xamarin.Essentials.Location, global::Microsoft.FSharp.Core.Unit>(global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask<global::Xamarin.Essentials.Location>(global::Xamarin.Essentials.Geolocation.GetLocationAsync(this.request)), new global::App.Geolocation.GeolocationFlow.LocationPrinter(this.Builder));
            }
        }
        [global::System.Serializable]
        internal sealed class ExceptionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsyncBuilder Builder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExceptionHandler(global::Microsoft.FSharp.Control.FSharpAsyncBuilder builder)
            {
                this.Builder = builder;
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Exception exception)
            {
                // Prints only the exception message and then returns Zero. The failure is absorbed
                // here, so the started workflow finishes normally rather than faulting.
                global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatLine<global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>, global::System.IO.TextWriter, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, string>("Exception : %s")).Invoke(exception.Message);
                return this.Builder.Zero();
            }
        }
        [global::System.Serializable]
        internal sealed class GeolocationWorkflow : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsyncBuilder Builder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GeolocationWorkflow(global::Microsoft.FSharp.Control.FSharpAsyncBuilder builder)
            {
                this.Builder = builder;
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Asks for medium accuracy with a three-second timeout, so a slow fix surfaces
                // through the error path rather than waiting indefinitely.
                global::Xamarin.Essentials.GeolocationRequest request = new global::Xamarin.Essentials.GeolocationRequest(global::Xamarin.Essentials.GeolocationAccuracy.Medium, global::System.TimeSpan.FromSeconds(3.0));
                // Delay wraps LocationRequestWorkflow so that even an exception thrown
                // synchronously while starting GetLocationAsync happens inside TryWith. Without
                // it, such an exception would occur before the handler is in place and would
                // escape the workflow.
                return this.Builder.TryWith<global::Microsoft.FSharp.Core.Unit>(this.Builder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::App.Geolocation.GeolocationFlow.LocationRequestWorkflow(this.Builder, request)), new global::App.Geolocation.GeolocationFlow.ExceptionHandler(this.Builder));
            }
        }
    }
}
