/*
 * Wraps the server calls that the form view models make. Each call reads the stored "user" state
 * and sends its name, password and vehicle id with the request through Fetch. Any failure becomes
 * a fallback value ("", false, "ERROR" or an empty list) instead of an exception. Most send
 * methods then report their outcome through SendLog, which posts the payload to the "log"
 * endpoint; some await that post and some start it without waiting. Because the user is read on
 * every call, the "user" state must be set first, or the member accesses throw and the fallback is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TelleBex.Base;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels.Core;

namespace TelleBex.XamarinApp.ViewFormModels.Core
{
    public class BaseViewFormModel : BaseViewModel
    {
        /// <summary>
        /// Returns the raw response body on success, and "" for a failed status or any exception,
        /// so callers cannot tell an empty answer from an error.
        /// </summary>
        public async Task<string> GetCHRorAssistentInfo(string chrOrAssistentId)
        {
            try
            {
                var res = await Fetch.Get("mytrack/chrorassistentinfo",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "chrOrAssistentId",
                        Value = chrOrAssistentId
                    },
                });

                if (res.IsSuccessStatusCode)
                {
                    return await res.Content.ReadAsStringAsync();
                }

                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Credentials go out under capitalized keys here, while the other Get and Post requests
        /// that send credentials use lowercase keys.
        /// </summary>
        public async Task<bool> SendMessage(MessageType messageType, string statusId, string message)
        {
            try
            {
                // A null user makes the member accesses below throw, which the catch turns into
                // false.
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Get("mytrack/sendmessage",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "Username",
                        Value = user.Name
                    },
                    new KeyValueModel
                    {
                        Key = "Password",
                        Value = user.Password
                    },
                    new KeyValueModel
                    {
                        Key = "VehicleId",
                        Value = user.VehicleId
                    },
                    new KeyValueModel
                    {
                        Key = "messageType",
                        Value = messageType
                    },
                    new KeyValueModel
                    {
                        Key = "statusId",
                        Value = statusId
                    },
                    new KeyValueModel
                    {
                        Key = "message",
                        Value = message
                    }
                });

                // The log post is awaited before returning, so the caller waits for it, but its
                // result does not change the returned value.
                await SendLog(res.IsSuccessStatusCode, message);
                return res.IsSuccessStatusCode;
            }
            catch (Exception excep)
            {
                // The exception itself is dropped; only a false outcome with the message is
                // logged.
                await SendLog(false, message);
                return false;
            }

        }


        /// <summary>
        /// Sends one registration as request parameters. time, rate and numberOfSamples go as ints
        /// and illnessReplacement as a bool, leaving their text form to Fetch.
        /// </summary>
        public async Task<bool> SendBELNEBEXInfo(string UID, string type, string statusId, string message, int time, string CHR, int rate, string remark, int numberOfSamples, bool illnessReplacement)
        {
            try
            {
                // Taken once from the device clock before the request and sent as
                // timeOfRegistration, so it records the local time the call started.
                var timeOfRegister = DateTime.Now;
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Get("mytrack/sendrykinfo",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "username",
                        Value = user.Name,
                    },
                    new KeyValueModel
                    {
                        Key = "password",
                        Value = user.Password,
                    },
                    new KeyValueModel
                    {
                        Key = "vehicleId",
                        Value = user.VehicleId,
                    },
                    new KeyValueModel
                    {
                        Key = "UID",
                        Value = UID
                    },
                    new KeyValueModel
                    {
                        Key = "type",
                        Value = type
                    },
                    new KeyValueModel
                    {
                        Key = "statusId",
                        Value =  statusId
                    },
                    new KeyValueModel
                    {
                        Key = "time",
                        Value = time,
                    },
                    new KeyValueModel
                    {
                        Key = "message",
                        Value = message
                    },
                    new KeyValueModel
                    {
                        Key = "chr",
                        Value = CHR
                    },
                    new KeyValueModel
                    {
                        Key = "rate",
                        Value = rate
                    },
                    new KeyValueModel
                    {
                        Key = "remark",
                        Value = remark
                    },
                    new KeyValueModel
                    {
                        Key = "numberOfSamples",
                        Value = numberOfSamples
                    },
                    new KeyValueModel
                    {
                        Key = "illnesReplacement",
                        Value = illnessReplacement
                    },
                    new KeyValueModel
                    {
                        Key = "timeOfRegistration",
                        Value = timeOfRegister
                    }
                });
                // Not awaited, so the method returns without waiting for the log post. SendLog
                // catches its own exceptions, so the ignored task does not end in an exception.
                SendLog(res.IsSuccessStatusCode, UID);
                return res.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                SendLog(false, UID);
                return false;
            }

        }

        /// <summary>
        /// Follows the same pattern as SendBELNEBEXInfo: a local registration time, credentials
        /// plus the tank fields as request parameters, and an unawaited log.
        /// </summary>
        public async Task<bool> SendBELNEBEXTankInfo(string UID, string type, int tankVolume, long kmStatus, bool fullTank, string tankBrand, string tankLocation, string message)
        {
            try
            {
                var timeOfRegister = DateTime.Now;
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Get("mytrack/sendryktankinfo",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "username",
                        Value = user.Name,
                    },
                    new KeyValueModel
                    {
                        Key = "password",
                        Value = user.Password,
                    },
                    new KeyValueModel
                    {
                        Key = "vehicleId",
                        Value = user.VehicleId,
                    },
                    new KeyValueModel
                    {
                        Key = "UID",
                        Value = UID
                    },
                    new KeyValueModel
                    {
                        Key = "type",
                        Value = type
                    },
                    new KeyValueModel
                    {
                        Key = "tankVolumen",
                        Value = tankVolume
                    },
                    new KeyValueModel
                    {
                        Key = "kmStatus",
                        Value = kmStatus
                    },
                    new KeyValueModel
                    {
                        Key = "fullTank",
                        Value = fullTank
                    },
                    new KeyValueModel
                    {
                        Key = "tankBrand",
                        Value = tankBrand
                    },
                    new KeyValueModel
                    {
                        Key = "tankLocation",
                        Value = tankLocation
                    },
                    new KeyValueModel
                    {
                        Key = "message",
                        Value = message
                    },
                    new KeyValueModel
                    {
                        Key = "timeOfRegistration",
                        Value = timeOfRegister
                    }
                });
                SendLog(res.IsSuccessStatusCode, UID);
                return res.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                SendLog(false, UID);
                return false;
            }

        }

        /// <summary>
        /// Unlike the other send methods, success needs both a success status and an empty d field
        /// in the response body.
        /// </summary>
        public async Task<bool> SendBelnebexInfoByInfoType(SendData data)
        {
            try
            {
                // The generated UID is written back into data, so resending the same object reuses
                // that UID instead of making a new one.
                if (string.IsNullOrEmpty(data.UID))
                {
                    data.UID = Guid.NewGuid().ToString();
                }
                var user = GetState<UserDataModel>("user", null);
                // Overwrites any VehicleId already in data with the stored user's vehicle.
                data.VehicleId = user.VehicleId;
                var res = await Fetch.SendManagerInfoV3(data, user.Name, user.Password, App.GetVersion());

                if (res.IsSuccessStatusCode)
                {
                    var response = await Fetch.GetContentOf<ResponseMessage>(res);
                    // Any server message is kept in data.Description for the caller. An empty d
                    // gives true, while a d holding text gives false with that text in
                    // Description.
                    data.Description = response.d;
                    var success = string.IsNullOrEmpty(response.d);
                    // The whole data object is logged, including the Description set above.
                    await SendLog(success, data);
                    return success;
                }
                await SendLog(false, data);
                // A failed status skips reading the body and logs false.
                return false;
            }
            catch (Exception excep)
            {
                // An exception after the UID was assigned still leaves the new UID in data.
                await SendLog(false, data);
                return false;
            }
        }

        /// <summary>
        /// Sends the approval flag, text and function type, awaits the log of textBoxText, and
        /// returns whether the status was a success.
        /// </summary>
        public async Task<bool> Approve(bool approved, string textBoxText, string functionType)
        {
            try
            {
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Get("mytrack/approve",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "username",
                        Value = user.Name,
                    },
                    new KeyValueModel
                    {
                        Key = "password",
                        Value = user.Password,
                    },
                    new KeyValueModel
                    {
                        Key = "vehicleId",
                        Value = user.VehicleId,
                    },
                    new KeyValueModel
                    {
                        Key = "approved",
                        Value = approved,
                    },
                    new KeyValueModel
                    {
                        Key = "textBoxText",
                        Value = textBoxText,
                    },
                    new KeyValueModel
                    {
                        Key = "functionType",
                        Value = functionType,
                    }
                });


                await SendLog(res.IsSuccessStatusCode, textBoxText);
                return res.IsSuccessStatusCode;
            }
            catch (Exception excep)
            {
                await SendLog(false, textBoxText);
                return false;
            }

        }

        /// <summary>
        /// Posts the model as the body, with the credentials passed as key-value pairs; the log
        /// post is started without awaiting.
        /// </summary>
        public async Task<bool> RegisterTanking(RegisterTankingModel model)
        {
            try
            {
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Post("mytrack/registertanking",
                model,
                new KeyValueModel
                {
                    Key = "username",
                    Value = user.Name,
                },
                new KeyValueModel
                {
                    Key = "password",
                    Value = user.Password,
                },
                new KeyValueModel
                {
                    Key = "vehicleId",
                    Value = user.VehicleId,
                });


                SendLog(res.IsSuccessStatusCode, model);
                return res.IsSuccessStatusCode;
            }
            catch (Exception excep)
            {
                SendLog(false, model);
                return false;
            }

        }

        /// <summary>
        /// Same pattern as RegisterTanking, for a RegisterTimeUsedModel.
        /// </summary>
        public async Task<bool> RegisterTimeUsed(RegisterTimeUsedModel model)
        {
            try
            {
                var user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Post("mytrack/registertimeused",
                model,
                new KeyValueModel
                {
                    Key = "username",
                    Value = user.Name,
                },
                new KeyValueModel
                {
                    Key = "password",
                    Value = user.Password,
                },
                new KeyValueModel
                {
                    Key = "vehicleId",
                    Value = user.VehicleId,
                });


                SendLog(res.IsSuccessStatusCode, model);
                return res.IsSuccessStatusCode;
            }
            catch (Exception excep)
            {
                SendLog(false, model);
                return false;
            }

        }

        /// <summary>
        /// Posts model to "log", tagged with the user name and isSuccess as "True" or "False".
        /// Returns true only if the response content reads exactly "success". Every exception,
        /// including a missing user, yields false, so callers that skip awaiting it never see a
        /// failed task.
        /// </summary>
        public async Task<bool> SendLog(bool isSuccess, object model)
        {
            try
            {
                var user = GetState<UserDataModel>("user", null);
                // The model becomes the body of the log request, so its shape depends on the
                // caller: a message string, a UID, or a whole model.
                var res = await Fetch.Post("log",
                model,
                new KeyValueModel
                {
                    Key = "user",
                    Value = user.Name,
                },
                new KeyValueModel
                {
                    Key = "isSuccess",
                    Value = isSuccess.ToString(),
                });

                var result = await Fetch.GetContentOf<string>(res);
                // Any other content, such as an error text or null, gives false.
                return result == "success" ? true : false;
            }
            catch (Exception excep)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the response body on success, and the text "ERROR" for a failed status or any
        /// exception.
        /// </summary>
        public async Task<string> ValidateVehicle()
        {
            try
            {
                UserDataModel user = GetState<UserDataModel>("user", null);
                var res = await Fetch.Get("mytrack/validateVehicle",
                new KeyValueModel[]
                {
                    new KeyValueModel
                    {
                        Key = "username",
                        Value = user.Name
                    },
                    new KeyValueModel
                    {
                        Key = "password",
                        Value = user.Password
                    },
                    new KeyValueModel
                    {
                        Key = "vehicleId",
                        Value = user.VehicleId
                    }
                });
                if (res.IsSuccessStatusCode)
                {
                    return await res.Content.ReadAsStringAsync();
                }
                return "ERROR";
            }
            catch (Exception excep)
            {
                return "ERROR";
            }

        }

        /// <summary>
        /// days is passed through to Fetch unchanged. The result is never null: a failed status, a
        /// body without a d list, or any exception all give an empty list.
        /// </summary>
        public async Task<List<MissingManagerDataModel>> GetMissingManagerData(int days)
        {
            try
            {
                UserDataModel user = GetState<UserDataModel>("user", null);
                var res = await Fetch.GetMissingManagerData(user.Name, user.Password, user.VehicleId, days);
                var results = new List<MissingManagerDataModel>();
                if (res.IsSuccessStatusCode)
                {
                    var jsonString = await res.Content.ReadAsStringAsync();
                    // Expects the JSON list wrapped in a d property; a null object or a null d
                    // falls back to an empty list.
                    results = JsonConvert.DeserializeObject<DWrapper<MissingManagerDataModel>>(jsonString)?.d ?? new List<MissingManagerDataModel>();
                }
                return results;
            }
            catch (Exception e)
            {
                // This is the one failure path here that writes to the console; the other methods
                // either drop the exception or report to the log endpoint.
                Console.WriteLine("Error: " + e.Message);
                return new List<MissingManagerDataModel>();
            }

        }


    }
}
