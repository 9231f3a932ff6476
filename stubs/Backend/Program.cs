// Stand-in for the app's REST backend and the S3 bucket it uploads to: a small ASP.NET Core server on the address of
// --urls that serves the calls the screens make (shared/backend-endpoints.md) on the data of Store.cs, and PUT/GET of
// objects path-style at /{bucket}/{key}. Start: dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Models;

namespace Telrador.Backend
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server with a fresh store from seed.json (also registered as a service); tests start it
        /// in-process.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            // "Now listening on: ..." says when the server is ready.
            builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(store);
            var app = builder.Build();
            var seed = store.Seed;
            var gate = new SemaphoreSlim(1);

            // One request at a time, so the handlers share the store safely; a body that is not JSON gets a 400.
            app.Use(async (context, next) =>
            {
                await gate.WaitAsync();
                try
                {
                    await next();
                }
                catch (JsonException)
                {
                    await Error(400, "The request body is not valid JSON.").ExecuteAsync(context);
                }
                finally
                {
                    gate.Release();
                }
            });

            IResult WithUser(string id, Func<Account, object> action)
            {
                var account = store.ById(id);
                return account == null ? Error(404, "No such user.") : Reply(action(account));
            }

            async Task<IResult> WithUserBody<T>(string id, HttpRequest request, Func<Account, T, object> action)
            {
                var account = store.ById(id);
                return account == null ? Error(404, "No such user.") : Reply(action(account, await Body<T>(request)));
            }

            IResult WithEmail(string email, Func<Account, object> action)
            {
                var account = store.ByEmail(email);
                return account == null ? Error(404, "No account with this email address.") : Reply(action(account));
            }

            // The account of the bearer, for calls whose path names another id.
            Account Me(HttpRequest request) => store.ByToken(request.Headers.Authorization);

            app.MapPost("/authentication", async (HttpRequest request) =>
            {
                if (request.Headers["Client-Token"] != seed.ClientToken)
                {
                    return Error(401, "Unknown client.");
                }
                if (!request.HasFormContentType || (await request.ReadFormAsync())["grant_type"] != "password")
                {
                    return Error(400, "Only grant_type=password is supported.");
                }
                var token = AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var header) && header.Scheme == "Basic" ? store.SignIn(header.Parameter) : null;
                return token == null ? Error(401, "Wrong email or password.") : Ok(token);
            });

            // Calls without a bearer, or with an optional one.
            var open = app.MapGroup("/v1");
            open.MapPost("/accounts", async (HttpRequest request) =>
            {
                var dto = await Body<RegisterDTO>(request);
                if (string.IsNullOrWhiteSpace(dto?.Email) || !dto.Email.Contains('@') || string.IsNullOrEmpty(dto.Password))
                {
                    return Error(400, "An email address and a password are required.");
                }
                return store.ByEmail(dto.Email) != null ? Error(409, "An account with this email address already exists.") : Ok(store.Register(dto));
            });
            open.MapGet("/accounts/{email}/exists", (string email) => WithEmail(email, a => true));
            open.MapGet("/accounts/{email}/resetPassword", (string email) => WithEmail(email, a =>
                a.ResetCode = new string(Enumerable.Range(0, 6).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[Random.Shared.Next(32)]).ToArray())));
            open.MapPost("/accounts/{email}/changepassword", async (string email, HttpRequest request) =>
            {
                var dto = await Body<ChangePasswordBindingDTO>(request);
                if (string.IsNullOrEmpty(dto?.NewPassword))
                {
                    return Error(400, "A new password is required.");
                }
                return WithEmail(email, a =>
                {
                    a.Password = dto.NewPassword;
                    a.ResetCode = null;
                    return dto;
                });
            });
            open.MapGet("/accounts/{id}/allAllergens", () => Ok(seed.Allergens));
            open.MapGet("/accounts/{id}/allDietPhases", () => Ok(seed.DietPhases));
            open.MapGet("/accounts/{id}/getQuestions", () => Ok(seed.Questions));
            open.MapGet("/accounts/{id}/getReasons", () => Ok(seed.Reasons));
            // The seed's bucket URL is relative to this server.
            open.MapGet("/accounts/{id}/applicationSettings", (HttpRequest request) =>
            {
                var settings = seed.ApplicationSettings;
                return Ok(new ApplicationSettings
                {
                    Id = settings.Id,
                    S3BucketUrl = $"{request.Scheme}://{request.Host}/{settings.S3BucketUrl}",
                    S3UrlImages = settings.S3UrlImages,
                    S3UrlVideos = settings.S3UrlVideos,
                    ShopifyLink = settings.ShopifyLink
                });
            });
            open.MapGet("/appversion/{version}/supported", (string version) =>
                Ok(Version.TryParse(version, out var v) && v >= Version.Parse(seed.MinimumAppVersion)));
            open.MapGet("/coupons/{code}/exists", (string code) =>
                Reply(seed.Coupons.Any(c => c.CouponCode == code && c.UserCoupon == null) ? true : null));
            open.MapPost("/coupons/redeem", async (HttpRequest request) =>
            {
                var dto = await Body<JObject>(request);
                var coupon = seed.Coupons.FirstOrDefault(c => c.CouponCode == (string)dto?["coupon_code"]);
                if (coupon == null)
                {
                    return Error(404, "No such coupon.");
                }
                if (coupon.UserCoupon != null)
                {
                    return Error(409, "The coupon has been redeemed already.");
                }
                return WithEmail((string)dto["user_email"], a =>
                {
                    coupon.UserCoupon = new UserCoupon { CouponId = coupon.Id, UserId = a.User.Id, ReedemDate = DateTimeOffset.UtcNow };
                    return coupon;
                });
            });

            // Calls that need the bearer.
            var authed = app.MapGroup("/v1").AddEndpointFilter(async (context, next) =>
                Me(context.HttpContext.Request) == null ? Error(401, "A valid bearer token is required.") : await next(context));

            authed.MapGet("/accounts/{email}/email", (string email) => WithEmail(email, a => a.User));
            authed.MapGet("/accounts/{id}/deactivate", (string id) => WithUser(id, a =>
            {
                store.Deactivate(a);
                return a.User.Id.ToShortGuid();
            }));
            authed.MapPost("/accounts/{id}/storeUserLocale", (string id, HttpRequest request) => WithUserBody<string>(id, request, (a, locale) =>
            {
                a.User.Locale = locale;
                return a.User;
            }));
            authed.MapPost("/accounts/{id}/putprofile", (string id, HttpRequest request) => WithUserBody<UserProfile>(id, request, (a, profile) =>
                profile == null ? null : store.UpdateProfile(a, profile)));
            authed.MapPost("/accounts/{id}/putallergies", (string id, HttpRequest request) => WithUserBody<UserAllergiesBindingDTO>(id, request, (a, dto) =>
                store.SaveAllergies(a, dto?.References)));
            authed.MapPost("/accounts/{id}/addQuestionAnswers", (string id, HttpRequest request) => WithUserBody<List<UserAnswerBindingDTO>>(id, request, (a, answers) =>
                store.SaveAnswers(a, answers ?? new List<UserAnswerBindingDTO>())));
            authed.MapPost("/accounts/{id}/addUserReason", (string id, HttpRequest request) => WithUserBody<List<UserReason>>(id, request, (a, reasons) =>
                store.SaveReasons(a, reasons ?? new List<UserReason>())));
            authed.MapGet("/accounts/{id}/curphase", (string id) => WithUser(id, a => a.ActivePhase));
            authed.MapGet("/accounts/{id}/nextphase", (string id) => WithUser(id, store.NextPhase));
            authed.MapPost("/accounts/{id}/changephase", (string id, HttpRequest request) => WithUserBody<DietPhase>(id, request, store.ChangePhase));
            authed.MapPost("/accounts/{id}/changePhaseDay", (string id, HttpRequest request) => WithUserBody<int>(id, request, (a, day) => store.SetPhaseDay(a, day)));
            authed.MapGet("/accounts/{id}/getDCI", (string id) => WithUser(id, store.UpdateCalories));
            authed.MapGet("/accounts/{id}/start", (string id) => WithUser(id, a =>
            {
                a.User.UserProfile.ProgramStarted = true;
                return a.User.Id.ToShortGuid();
            }));
            authed.MapPost("/accounts/{id}/saveAvatar", (string id, HttpRequest request) => WithUserBody<Avatar>(id, request, (a, avatar) =>
            {
                a.User.UserProfile.Avatar = avatar;
                a.User.UserProfile.AvatarId = avatar?.Id ?? Guid.Empty;
                return avatar;
            }));
            authed.MapGet("/accounts/{id}/userPhasePhotos", (string id) => WithUser(id, a =>
            {
                foreach (var photo in a.Photos)
                {
                    photo.Photo = store.Media.GetValueOrDefault(photo.PhotoId) ?? photo.Photo;
                    photo.UserPhase = a.User.UserPhase.FirstOrDefault(p => p.Id == photo.UserPhaseId);
                }
                return a.Photos;
            }));
            authed.MapPost("/accounts/{id}/storePhasePhotos", async (HttpRequest request) =>
            {
                var photo = await Body<UserPhasePhoto>(request);
                var account = Me(request);
                if (photo == null || !account.User.UserPhase.Any(p => p.Id == photo.UserPhaseId))
                {
                    return Error(400, "The photo must belong to one of the user's phases.");
                }
                account.Photos.RemoveAll(p => p.Id == photo.Id);
                account.Photos.Add(photo);
                photo.Photo = store.Media.GetValueOrDefault(photo.PhotoId) ?? photo.Photo;
                photo.UserPhase = account.User.UserPhase.First(p => p.Id == photo.UserPhaseId);
                return Ok(photo);
            });
            authed.MapGet("/accounts/{id}/removePhasePhoto", (string id, HttpRequest request) =>
                Reply(Me(request).Photos.RemoveAll(p => p.Id == id.ToGuid()) > 0 ? id : null));
            authed.MapPost("/accounts/{id}/addFavorite", (string id, HttpRequest request) => WithUserBody<UserFavorite>(id, request, (a, favorite) =>
                favorite == null ? null : Store.Upsert(a.Favorites, f => f.ReferenceId == favorite.ReferenceId,
                    () => new UserFavorite { Id = favorite.Id, UserId = a.User.Id, ReferenceId = favorite.ReferenceId, Type = favorite.Type })));
            authed.MapPost("/accounts/{id}/removeFavorite", (string id, HttpRequest request) => WithUserBody<string>(id, request, (a, item) =>
                a.Favorites.RemoveAll(f => f.ReferenceId == (item ?? "").ToGuid()) > 0));
            authed.MapPost("/accounts/{id}/checkFavorite", (string id, HttpRequest request) => WithUserBody<string>(id, request, (a, item) =>
                (object)a.Favorites.FirstOrDefault(f => f.ReferenceId == (item ?? "").ToGuid()) ?? JValue.CreateNull()));
            authed.MapPost("/accounts/{id}/checkFeedback", (string id, HttpRequest request) => WithUserBody<string>(id, request, (a, item) =>
                (object)store.Feedback.FirstOrDefault(f => f.UserId == a.User.Id && f.ReferenceId == (item ?? "").ToGuid()) ?? JValue.CreateNull()));
            authed.MapPost("/accounts/{id}/addFeedback", (string id, HttpRequest request) => WithUserBody<Feedback>(id, request, (a, feedback) =>
                feedback == null ? null : store.AddFeedback(a, feedback)));
            authed.MapGet("/accounts/{id}/getWorkoutHistory", (string id) => WithUser(id, a => a.Workouts));

            authed.MapPost("/exercises/name/filter", async (HttpRequest request) =>
            {
                var paging = await Body<PagingParamsDTO>(request);
                return Ok(Store.Page(seed.Exercises.Where(e => e.IsActive && Store.Matches(e.Name, paging)), paging));
            });
            authed.MapPost("/exercises/{id}/ideas", (string id, HttpRequest request) => WithUserBody<WorkoutParameterBindingDTO>(id, request, store.WorkoutIdea));
            authed.MapGet("/exercises/{id}/startWorkout", (string id, HttpRequest request) =>
            {
                var workout = Me(request).Workouts.FirstOrDefault(w => w.Id == id.ToGuid());
                if (workout != null)
                {
                    workout.WorkoutStarted = true;
                }
                return Reply(workout);
            });
            authed.MapPost("/exercises/{id}/updateIdea", async (string id, HttpRequest request) =>
            {
                var update = await Body<UserWorkout>(request);
                var workout = Me(request).Workouts.FirstOrDefault(w => w.Id == id.ToGuid());
                if (workout != null && update != null)
                {
                    workout.Cycles = update.Cycles;
                    workout.Satisfaction = update.Satisfaction;
                    workout.WorkoutStarted |= update.WorkoutStarted;
                }
                return Reply(workout);
            });
            authed.MapGet("/exercises/{id}/equipment", (string id) =>
                Ok(store.EquipmentOf(seed.ExerciseEquipment.Where(x => x.ExerciseId == id.ToGuid()).Select(x => x.EquipmentId))));
            authed.MapGet("/exercises/{id}/getSingle", (string id) => Reply(seed.Exercises.FirstOrDefault(e => e.Id == id.ToGuid())));
            authed.MapGet("/exercises/{id}/processes", (string id) => Ok(store.ProcessesOf(id.ToGuid())));

            authed.MapGet("/ingredients/{id}", (string id) => Reply(seed.Ingredients.FirstOrDefault(i => i.Id == id.ToGuid())));
            authed.MapPost("/ingredients/name/filter", async (HttpRequest request) =>
            {
                var paging = await Body<PagingParamsDTO>(request);
                return Ok(Store.Page(seed.Ingredients.Where(i => Store.Matches(i.Name, paging)), paging));
            });
            authed.MapGet("/nutrients/{id}", (string id) => Reply(seed.Nutrients.FirstOrDefault(n => n.Id == id.ToGuid())));
            authed.MapPost("/nutrients/name/filter", async (HttpRequest request) =>
            {
                var paging = await Body<PagingParamsDTO>(request);
                return Ok(Store.Page(seed.Nutrients.Where(n => Store.Matches(n.Name, paging)), paging));
            });
            authed.MapPost("/media/{id}/saveMedia", async (HttpRequest request) =>
            {
                var file = await Body<MediaFile>(request);
                if (file == null)
                {
                    return Error(400, "A media file is required.");
                }
                store.Media[file.Id] = file;
                return Ok(file);
            });

            authed.MapPost("/motivationalmessages/name/filter", async (HttpRequest request) =>
            {
                var paging = await Body<PagingParamsDTO>(request);
                return Ok(Store.Page(seed.MotivationalMessages.Where(m => Store.Matches(m.MotivationalMessage.Text + " " + m.MotivationalMessage.Author, paging)), paging));
            });
            authed.MapGet("/motivationalmessages/{id}/getDTO", (string id) =>
                Reply(seed.MotivationalMessages.FirstOrDefault(m => m.MotivationalMessage.Id == id.ToGuid())));
            authed.MapPost("/motivationalmessages/{id}/favorites", (string id, HttpRequest request) => WithUserBody<PagingParamsDTO>(id, request, (a, paging) =>
                Store.Page(store.Favorites(a, seed.MotivationalMessages, m => m.MotivationalMessage.Id).Where(m => Store.Matches(m.MotivationalMessage.Text, paging)), paging)));
            // Three messages, a different three each day.
            authed.MapGet("/motivationalmessages/{id}/ideas", (string id) => WithUser(id, a =>
                seed.MotivationalMessages.Skip(DateTime.UtcNow.DayOfYear % seed.MotivationalMessages.Count).Concat(seed.MotivationalMessages).Distinct().Take(3)));

            authed.MapGet("/push/{id}/byUser", (string id) => WithUser(id, a => a.User.NotificationSettings));
            // One setting per reminder type: a new one replaces the old.
            authed.MapPost("/push/{id}/addSettings", (string id, HttpRequest request) => WithUserBody<NotificationSettings>(id, request, (a, settings) =>
            {
                if (settings == null)
                {
                    return null;
                }
                var list = (List<NotificationSettings>)a.User.NotificationSettings;
                list.RemoveAll(s => s.ReminderType == settings.ReminderType);
                settings.UserId = a.User.Id;
                list.Add(settings);
                return settings;
            }));
            authed.MapDelete("/push/{id}", (string id, HttpRequest request) =>
                Reply(((List<NotificationSettings>)Me(request).User.NotificationSettings).RemoveAll(s => s.Id == id.ToGuid()) > 0 ? true : null));

            authed.MapPost("/recipes/name/filter", async (HttpRequest request) =>
            {
                var paging = await Body<PagingParamsDTO>(request);
                return Ok(Store.Page(seed.Recipes.Where(r => r.IsActive && Store.Matches(r.Name, paging)), paging));
            });
            authed.MapPost("/recipes/{id}/ideas", (string id, HttpRequest request) => WithUserBody<int>(id, request, store.RecipeIdeas));
            authed.MapPost("/recipes/{id}/favorites", (string id, HttpRequest request) => WithUserBody<PagingParamsDTO>(id, request, (a, paging) =>
                Store.Page(store.Favorites(a, seed.Recipes, r => r.Id).Where(r => Store.Matches(r.Name, paging)), paging)));
            authed.MapPost("/recipes/{id}/calculated", async (string id, HttpRequest request) =>
            {
                var parameters = await Body<RecipeParamsBindingDTO>(request);
                var recipe = seed.Recipes.FirstOrDefault(r => r.Id == id.ToGuid());
                return Reply(recipe == null ? null : store.Calculate(recipe, store.ById(parameters?.UserId.ToString() ?? ""), parameters?.CurrentHour ?? DateTime.UtcNow.Hour));
            });
            authed.MapGet("/recipes/{id}/equipment", (string id) =>
                Ok(store.EquipmentOf(seed.RecipeEquipment.Where(x => x.RecipeId == id.ToGuid()).Select(x => x.EquipmentId))));
            authed.MapGet("/recipes/{id}/processes", (string id) => Ok(store.ProcessesOf(id.ToGuid())));

            authed.MapGet("/supplements/{id}/getAll", () => Ok(seed.Supplements.OrderBy(s => s.OrderIndex)));
            authed.MapGet("/supplements/{id}/getSingle", (string id) => Reply(seed.Supplements.FirstOrDefault(s => s.Id == id.ToGuid())));

            // The S3 bucket, path-style. The SDK sends its body aws-chunked (with a decoded length header).
            app.MapPut("/{bucket}/{**key}", async (string bucket, string key, HttpRequest request) =>
            {
                // Any PUT is stored, with no check of the request's signature or of whether the
                // bucket exists. S3 rejects unsigned writes to a private bucket and answers
                // NoSuchBucket for a bucket that doesn't exist.
                var body = new MemoryStream();
                await request.Body.CopyToAsync(body);
                var data = request.Headers.ContainsKey("x-amz-decoded-content-length") ? Unchunk(body.ToArray()) : body.ToArray();
                store.Objects[bucket + "/" + key] = (data, request.ContentType ?? "application/octet-stream");
                // S3 answers PutObject with an ETag header, but this answers a bare 200.
                return Results.Ok();
            });
            // Reads need no signature either. A missing key gives a 404 with a JSON message here,
            // where S3 sends an XML error with the code NoSuchKey.
            app.MapGet("/{bucket}/{**key}", (string bucket, string key) =>
                store.Objects.TryGetValue(bucket + "/" + key, out var item) ? Results.Bytes(item.Data, item.Type) : Error(404, "No such object."));

            app.MapFallback(() => Error(404, "No such endpoint."));
            return app;
        }

        private static async Task<T> Body<T>(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync(), Store.Json);
            }
        }

        private static IResult Ok(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value, Store.Json), "application/json");
        }

        private static IResult Error(int status, string message)
        {
            return Results.Content(JsonConvert.SerializeObject(new { message }, Store.Json), "application/json", null, status);
        }

        /// <summary>
        /// A 404 when there is nothing to answer.
        /// </summary>
        private static IResult Reply(object value)
        {
            return value == null ? Error(404, "Not found.") : Ok(value);
        }

        /// <summary>
        /// Decodes aws-chunked: "size-in-hex;chunk-signature=…\r\n", the bytes, "\r\n", … up to a size of 0.
        /// </summary>
        private static byte[] Unchunk(byte[] body)
        {
            var output = new MemoryStream();
            var index = 0;
            while (true)
            {
                var end = Array.IndexOf(body, (byte)'\n', index);
                // Only the hex size before the semicolon is used, and the chunk-signature after it
                // is thrown away unchecked. S3 verifies each chunk's signature and rejects the
                // upload on a mismatch.
                var size = Convert.ToInt32(System.Text.Encoding.ASCII.GetString(body, index, end - index).Split(';')[0].Trim(), 16);
                if (size == 0)
                {
                    return output.ToArray();
                }
                output.Write(body, end + 1, size);
                index = end + 1 + size + 2;
            }
        }
    }
}
