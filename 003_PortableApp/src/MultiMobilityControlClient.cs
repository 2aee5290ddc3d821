#pragma warning disable 1591
using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class MultiMobilityControlClient : ClientBase<MultiMobilityControl>, MultiMobilityControl {
    public MultiMobilityControlClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
    }
    GetUserInfoResponse MultiMobilityControl.GetUserInfo(GetUserInfoRequest request) {
        return base.Channel.GetUserInfo(request);
    }
    public string GetUserInfo(string sysinfo, string username, string password, string cultureCode, string platform) {
        GetUserInfoRequest inValue = new GetUserInfoRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetUserInfo(inValue).GetUserInfoResult;
    }
    GetDriverInfoResponse MultiMobilityControl.GetDriverInfo(GetDriverInfoRequest request) {
        return base.Channel.GetDriverInfo(request);
    }
    public string GetDriverInfo(string sysinfo, string username, string password, string cultureCode, string platform) {
        GetDriverInfoRequest inValue = new GetDriverInfoRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetDriverInfo(inValue).GetDriverInfoResult;
    }
    GetVehicleShortInfoResponse MultiMobilityControl.GetVehicleShortInfo(GetVehicleShortInfoRequest request) {
        return base.Channel.GetVehicleShortInfo(request);
    }
    public string GetVehicleShortInfo(string sysinfo, string username, string password, string cultureCode, string platform) {
        GetVehicleShortInfoRequest inValue = new GetVehicleShortInfoRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetVehicleShortInfo(inValue).GetVehicleShortInfoResult;
    }
    GetFuelcardsResponse MultiMobilityControl.GetFuelcards(GetFuelcardsRequest request) {
        return base.Channel.GetFuelcards(request);
    }
    public string GetFuelcards(string sysinfo, string username, string password, string vehicleSystem, string vehicleId, int mode, string cultureCode, string platform) {
        GetFuelcardsRequest inValue = new GetFuelcardsRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.vehicleSystem = vehicleSystem;
        inValue.vehicleId = vehicleId;
        inValue.mode = mode;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetFuelcards(inValue).GetFuelcardsResult;
    }
    GetFuelcardEventsResponse MultiMobilityControl.GetFuelcardEvents(GetFuelcardEventsRequest request) {
        return base.Channel.GetFuelcardEvents(request);
    }
    GetAllowancesAndContributionsResponse MultiMobilityControl.GetAllowancesAndContributions(GetAllowancesAndContributionsRequest request) {
        return base.Channel.GetAllowancesAndContributions(request);
    }
    GetContractServicesForVehicleResponse MultiMobilityControl.GetContractServicesForVehicle(GetContractServicesForVehicleRequest request) {
        return base.Channel.GetContractServicesForVehicle(request);
    }
    public string GetContractServicesForVehicle(string sysinfo, string username, string password, string vehicleSystem, string vehicleId, string platform) {
        GetContractServicesForVehicleRequest inValue = new GetContractServicesForVehicleRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.vehicleSystem = vehicleSystem;
        inValue.vehicleId = vehicleId;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetContractServicesForVehicle(inValue).GetContractServicesForVehicleResult;
    }
    GetExtraCostsForVehicleResponse MultiMobilityControl.GetExtraCostsForVehicle(GetExtraCostsForVehicleRequest request) {
        return base.Channel.GetExtraCostsForVehicle(request);
    }
    GetDownloadableDocumentsResponse MultiMobilityControl.GetDownloadableDocuments(GetDownloadableDocumentsRequest request) {
        return base.Channel.GetDownloadableDocuments(request);
    }
    public string GetDownloadableDocuments(string sysinfo, string username, string password, string cultureCode, string defaultCultureCode, string platform) {
        GetDownloadableDocumentsRequest inValue = new GetDownloadableDocumentsRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.defaultCultureCode = defaultCultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetDownloadableDocuments(inValue).GetDownloadableDocumentsResult;
    }
    GetFAQQuestionsResponse MultiMobilityControl.GetFAQQuestions(GetFAQQuestionsRequest request) {
        return base.Channel.GetFAQQuestions(request);
    }
    public string GetFAQQuestions(string sysinfo, string username, string password, string cultureCode, string platform) {
        GetFAQQuestionsRequest inValue = new GetFAQQuestionsRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetFAQQuestions(inValue).GetFAQQuestionsResult;
    }
    GetTicketsResponse MultiMobilityControl.GetTickets(GetTicketsRequest request) {
        return base.Channel.GetTickets(request);
    }
    GetTicketRangeResponse MultiMobilityControl.GetTicketRange(GetTicketRangeRequest request) {
        return base.Channel.GetTicketRange(request);
    }
    public string GetTicketRange(string sysinfo, string username, string password, int ticketId, string cultureCode, string defaultCultureCode, int rangeFrom, int rangeTo, string platform) {
        GetTicketRangeRequest inValue = new GetTicketRangeRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.ticketId = ticketId;
        inValue.cultureCode = cultureCode;
        inValue.defaultCultureCode = defaultCultureCode;
        inValue.rangeFrom = rangeFrom;
        inValue.rangeTo = rangeTo;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetTicketRange(inValue).GetTicketRangeResult;
    }
    SubmitTicketResponse MultiMobilityControl.SubmitTicket(SubmitTicketRequest request) {
        return base.Channel.SubmitTicket(request);
    }
    public string SubmitTicket(string sysinfo, string username, string password, string subject, string text, bool type, string cultureCode, int parentTicketId, int purposeType, string platform) {
        SubmitTicketRequest inValue = new SubmitTicketRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.subject = subject;
        inValue.text = text;
        inValue.type = type;
        inValue.cultureCode = cultureCode;
        inValue.parentTicketId = parentTicketId;
        inValue.purposeType = purposeType;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SubmitTicket(inValue).SubmitTicketResult;
    }
    SaveAttachmentResponse MultiMobilityControl.SaveAttachment(SaveAttachmentRequest request) {
        return base.Channel.SaveAttachment(request);
    }
    public string SaveAttachment(string sysinfo, string username, string password, int ticketId, string documentName, int documentSize, string mimeType, string platform) {
        SaveAttachmentRequest inValue = new SaveAttachmentRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.ticketId = ticketId;
        inValue.documentName = documentName;
        inValue.documentSize = documentSize;
        inValue.mimeType = mimeType;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SaveAttachment(inValue).SaveAttachmentResult;
    }
    GetBroadcastMessagesResponse MultiMobilityControl.GetBroadcastMessages(GetBroadcastMessagesRequest request) {
        return base.Channel.GetBroadcastMessages(request);
    }
    public string GetBroadcastMessages(string sysinfo, string username, string password, string cultureCode, string platform) {
        GetBroadcastMessagesRequest inValue = new GetBroadcastMessagesRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetBroadcastMessages(inValue).GetBroadcastMessagesResult;
    }
    SetBroadcastMessageAsReadResponse MultiMobilityControl.SetBroadcastMessageAsRead(SetBroadcastMessageAsReadRequest request) {
        return base.Channel.SetBroadcastMessageAsRead(request);
    }
    public string SetBroadcastMessageAsRead(string sysinfo, string username, string password, int broadcastMessageTypeId, string platform) {
        SetBroadcastMessageAsReadRequest inValue = new SetBroadcastMessageAsReadRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.broadcastMessageTypeId = broadcastMessageTypeId;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SetBroadcastMessageAsRead(inValue).SetBroadcastMessageAsReadResult;
    }
    GetWalletCardServicesResponse MultiMobilityControl.GetWalletCardServices(GetWalletCardServicesRequest request) {
        return base.Channel.GetWalletCardServices(request);
    }
    public string GetWalletCardServices(string sysinfo, string username, string password, string cultureCode, string portal, string vehicleId, string platform) {
        GetWalletCardServicesRequest inValue = new GetWalletCardServicesRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.cultureCode = cultureCode;
        inValue.portal = portal;
        inValue.vehicleId = vehicleId;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetWalletCardServices(inValue).GetWalletCardServicesResult;
    }
    GetHiddenFieldsResponse MultiMobilityControl.GetHiddenFields(GetHiddenFieldsRequest request) {
        return base.Channel.GetHiddenFields(request);
    }
    public string GetHiddenFields(string sysinfo, string username, string password, string platform) {
        GetHiddenFieldsRequest inValue = new GetHiddenFieldsRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetHiddenFields(inValue).GetHiddenFieldsResult;
    }
    SendResetPasswordResponse MultiMobilityControl.SendResetPassword(SendResetPasswordRequest request) {
        return base.Channel.SendResetPassword(request);
    }
    public string SendResetPassword(string sysinfo, string username, string platform) {
        SendResetPasswordRequest inValue = new SendResetPasswordRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SendResetPassword(inValue).SendResetPasswordResult;
    }
    SendChangePasswordResponse MultiMobilityControl.SendChangePassword(SendChangePasswordRequest request) {
        return base.Channel.SendChangePassword(request);
    }
    public string SendChangePassword(string sysinfo, string username, string newPassword, string platform) {
        SendChangePasswordRequest inValue = new SendChangePasswordRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.newPassword = newPassword;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SendChangePassword(inValue).SendChangePasswordResult;
    }
    GetMileageForVehicleResponse MultiMobilityControl.GetMileageForVehicle(GetMileageForVehicleRequest request) {
        return base.Channel.GetMileageForVehicle(request);
    }
    public string GetMileageForVehicle(string sysinfo, string username, string password, string vehicleSystem, string vehicleId, int rangeFrom, int rangeTo, string platform) {
        GetMileageForVehicleRequest inValue = new GetMileageForVehicleRequest();
        inValue.sysinfo = sysinfo;
        inValue.username = username;
        inValue.password = password;
        inValue.vehicleSystem = vehicleSystem;
        inValue.vehicleId = vehicleId;
        inValue.rangeFrom = rangeFrom;
        inValue.rangeTo = rangeTo;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).GetMileageForVehicle(inValue).GetMileageForVehicleResult;
    }
    SendSaveMileageResponse MultiMobilityControl.SendSaveMileage(SendSaveMileageRequest request) {
        return base.Channel.SendSaveMileage(request);
    }
    public string SendSaveMileage(string sysinfo, string vehicleSystem, string vehicleId, int newMileage, int mileageUnitType, string username, string platform) {
        SendSaveMileageRequest inValue = new SendSaveMileageRequest();
        inValue.sysinfo = sysinfo;
        inValue.vehicleSystem = vehicleSystem;
        inValue.vehicleId = vehicleId;
        inValue.newMileage = newMileage;
        inValue.mileageUnitType = mileageUnitType;
        inValue.username = username;
        inValue.platform = platform;
        return ((MultiMobilityControl)(this)).SendSaveMileage(inValue).SendSaveMileageResult;
    }
    UploadFilePartResponse MultiMobilityControl.UploadFilePart(UploadFilePartRequest request) {
        return base.Channel.UploadFilePart(request);
    }
    public string UploadFilePart(string username, string fileName, int partNumber, int partsCount, int fileSize, byte[] data) {
        UploadFilePartRequest inValue = new UploadFilePartRequest();
        inValue.username = username;
        inValue.fileName = fileName;
        inValue.partNumber = partNumber;
        inValue.partsCount = partsCount;
        inValue.fileSize = fileSize;
        inValue.data = data;
        return ((MultiMobilityControl)(this)).UploadFilePart(inValue).UploadFilePartResult;
    }
}

[MessageContract(WrapperName="GetUserInfo", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetUserInfoRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="GetUserInfoResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetUserInfoResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetUserInfoResult;
}

[MessageContract(WrapperName="GetDriverInfo", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetDriverInfoRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="GetDriverInfoResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetDriverInfoResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetDriverInfoResult;
}

[MessageContract(WrapperName="GetVehicleShortInfo", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetVehicleShortInfoRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="GetVehicleShortInfoResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetVehicleShortInfoResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetVehicleShortInfoResult;
}

[MessageContract(WrapperName="GetFuelcards", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFuelcardsRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string vehicleSystem;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string vehicleId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public int mode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=7)]
    public string platform;
}

[MessageContract(WrapperName="GetFuelcardsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFuelcardsResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetFuelcardsResult;
}

[MessageContract(WrapperName="GetFuelcardEvents", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFuelcardEventsRequest {
}

[MessageContract(WrapperName="GetFuelcardEventsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFuelcardEventsResponse {
}

[MessageContract(WrapperName="GetAllowancesAndContributions", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetAllowancesAndContributionsRequest {
}

[MessageContract(WrapperName="GetAllowancesAndContributionsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetAllowancesAndContributionsResponse {
}

[MessageContract(WrapperName="GetContractServicesForVehicle", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetContractServicesForVehicleRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string vehicleSystem;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string vehicleId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public string platform;
}

[MessageContract(WrapperName="GetContractServicesForVehicleResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetContractServicesForVehicleResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetContractServicesForVehicleResult;
}

[MessageContract(WrapperName="GetExtraCostsForVehicle", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetExtraCostsForVehicleRequest {
}

[MessageContract(WrapperName="GetExtraCostsForVehicleResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetExtraCostsForVehicleResponse {
}

[MessageContract(WrapperName="GetDownloadableDocuments", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetDownloadableDocumentsRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string defaultCultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public string platform;
}

[MessageContract(WrapperName="GetDownloadableDocumentsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetDownloadableDocumentsResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetDownloadableDocumentsResult;
}

[MessageContract(WrapperName="GetFAQQuestions", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFAQQuestionsRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="GetFAQQuestionsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetFAQQuestionsResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetFAQQuestionsResult;
}

[MessageContract(WrapperName="GetTickets", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetTicketsRequest {
}

[MessageContract(WrapperName="GetTicketsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetTicketsResponse {
}

[MessageContract(WrapperName="GetTicketRange", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetTicketRangeRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public int ticketId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public string defaultCultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public int rangeFrom;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=7)]
    public int rangeTo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=8)]
    public string platform;
}

[MessageContract(WrapperName="GetTicketRangeResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetTicketRangeResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetTicketRangeResult;
}

[MessageContract(WrapperName="SubmitTicket", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SubmitTicketRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string subject;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string text;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public bool type;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=7)]
    public int parentTicketId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=8)]
    public int purposeType;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=9)]
    public string platform;
}

[MessageContract(WrapperName="SubmitTicketResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SubmitTicketResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SubmitTicketResult;
}

[MessageContract(WrapperName="SaveAttachment", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SaveAttachmentRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public int ticketId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string documentName;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public int documentSize;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public string mimeType;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=7)]
    public string platform;
}

[MessageContract(WrapperName="SaveAttachmentResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SaveAttachmentResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SaveAttachmentResult;
}

[MessageContract(WrapperName="GetBroadcastMessages", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetBroadcastMessagesRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="GetBroadcastMessagesResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetBroadcastMessagesResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetBroadcastMessagesResult;
}

[MessageContract(WrapperName="SetBroadcastMessageAsRead", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SetBroadcastMessageAsReadRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public int broadcastMessageTypeId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string platform;
}

[MessageContract(WrapperName="SetBroadcastMessageAsReadResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SetBroadcastMessageAsReadResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SetBroadcastMessageAsReadResult;
}

[MessageContract(WrapperName="GetWalletCardServices", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetWalletCardServicesRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string cultureCode;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string portal;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public string vehicleId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public string platform;
}

[MessageContract(WrapperName="GetWalletCardServicesResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetWalletCardServicesResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetWalletCardServicesResult;
}

[MessageContract(WrapperName="GetHiddenFields", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetHiddenFieldsRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string platform;
}

[MessageContract(WrapperName="GetHiddenFieldsResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetHiddenFieldsResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetHiddenFieldsResult;
}

[MessageContract(WrapperName="SendResetPassword", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendResetPasswordRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string platform;
}

[MessageContract(WrapperName="SendResetPasswordResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendResetPasswordResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SendResetPasswordResult;
}

[MessageContract(WrapperName="SendChangePassword", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendChangePasswordRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string newPassword;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string platform;
}

[MessageContract(WrapperName="SendChangePasswordResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendChangePasswordResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SendChangePasswordResult;
}

[MessageContract(WrapperName="GetMileageForVehicle", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetMileageForVehicleRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string password;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public string vehicleSystem;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public string vehicleId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public int rangeFrom;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public int rangeTo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=7)]
    public string platform;
}

[MessageContract(WrapperName="GetMileageForVehicleResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class GetMileageForVehicleResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string GetMileageForVehicleResult;
}

[MessageContract(WrapperName="SendSaveMileage", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendSaveMileageRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string sysinfo;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string vehicleSystem;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public string vehicleId;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public int newMileage;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public int mileageUnitType;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=6)]
    public string platform;
}

[MessageContract(WrapperName="SendSaveMileageResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class SendSaveMileageResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string SendSaveMileageResult;
}

[MessageContract(WrapperName="UploadFilePart", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class UploadFilePartRequest {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string username;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=1)]
    public string fileName;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=2)]
    public int partNumber;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=3)]
    public int partsCount;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=4)]
    public int fileSize;
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=5)]
    public byte[] data;
}

[MessageContract(WrapperName="UploadFilePartResponse", WrapperNamespace="PortableApp.MultiDriverWCF", IsWrapped=true)]
public partial class UploadFilePartResponse {
    [MessageBodyMember(Namespace="PortableApp.MultiDriverWCF", Order=0)]
    public string UploadFilePartResult;
}

#pragma warning restore 1591
