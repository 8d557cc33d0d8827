/*
 * Installs ASP.NET Core exception-handling middleware. All three ConfigureExceptionHandling
 * overloads end in the Action overload, which fills an ExceptionHandlingOptions, resolves a logger
 * and gives UseExceptionHandler a branch built by RegisterHandlers. That branch reads the caught
 * exception, runs a handler registered for its exact type if one exists, and otherwise runs the
 * configured fallback or DefaultExceptionHandler.Handle.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using QUASATEC.Core.Exceptions.Models;
using QUASATEC.Core.Logging;

namespace QUASATEC.Core.Exceptions;

public static class ExceptionHandlingExtensions
{
    public static Task ConfigureExceptionHandling(this IApplicationBuilder app)
    {
        return app.ConfigureExceptionHandling(options => options.UseLogger(true));
    }
    
    public static Task ConfigureExceptionHandling(this IApplicationBuilder app, ExceptionHandlingOptions opt)
    {
        return app.ConfigureExceptionHandling(options =>
        {
            // Only the handler dictionary and the details flag are taken from opt; its logger and
            // fallback handler are not read here.
            options.ExceptionHandlersDictionary = opt.ExceptionHandlersDictionary;
            options.UseExceptionDetails = opt.UseExceptionDetails;
        });
    }
    
    public static Task ConfigureExceptionHandling(this IApplicationBuilder app, Action<ExceptionHandlingOptions> optionsAction)
    {
        ExceptionHandlingOptions opt = new ExceptionHandlingOptions();
        optionsAction(opt);

        var logger = opt.Logger;
        // An explicitly set Logger wins; otherwise one is taken from the application services only
        // when logging is enabled, else handlers receive a null logger.
        if (logger == null && opt.LoggingEnabled) logger = GetLoggerService(app.ApplicationServices);

        app.UseExceptionHandler(async errorApp =>
        {
            if (opt.ExceptionHandler != null)
                await RegisterHandlers(errorApp, logger, opt.ExceptionHandler, opt);
            else
                await RegisterHandlers(errorApp, logger, 
                    async (context, exception, logger) =>
                    {
                        await DefaultExceptionHandler.Handle(context, exception, logger, opt.UseExceptionDetails);
                    }, opt);
        });

        return Task.CompletedTask;
    }

    private static ILogger GetLoggerService(IServiceProvider sp)
    {
        // A registered non-generic ILogger is preferred; failing that, one is created from
        // ILoggerFactory under the ExceptionHandlingOptions category.
        ILogger logger = sp.GetService<ILogger>();
        if (logger != null)
            return logger;
        
        return sp.GetService<ILoggerFactory>().CreateLogger<ExceptionHandlingOptions>();
    }

    private static async Task RegisterHandlers(
        IApplicationBuilder app,
        ILogger logger,
        Func<HttpContext, Exception, ILogger, Task> exceptionHandler,
        ExceptionHandlingOptions options
    )
    {
        app.Run(
            async context =>
            {
                var exceptionHandlerFeature = context.Features.Get<IExceptionHandlerFeature>();

                // The lookup uses the exact runtime type, so a handler registered for a base
                // exception type is not used for its subclasses.
                var exceptionType = exceptionHandlerFeature!.Error.GetType();
                options.ExceptionHandlersDictionary.TryGetValue(exceptionType, out var handler);

                if (handler != null)
                    await handler(context, exceptionHandlerFeature.Error, logger);
                else
                    await exceptionHandler(context, exceptionHandlerFeature.Error, logger);
            }
        );

        await Task.CompletedTask;
    }
}
