/*
 * Registers AutoMapper maps from user, operation claim, screen, token and paged user types to
 * their API models. All maps except the detailed user map rely on matching member names.
 */
using AutoMapper;
using Domain.Aldara.Entities;
using Models.Common;
using Models.Models.Auth;
using Models.Models.User;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Security.JWT;

namespace Business.Mappings.AutoMapper;

internal class UserProfile : Profile
{
    public UserProfile()
    {
        // Flattens the join collections: OperationClaims becomes the list of claim names and
        // Screens the list of screen ids, each built from the join row's navigation.
        CreateMap<User, UserModel>()
            .ForMember(x => x.OperationClaims,
                opt => opt.MapFrom(c => c.UserOperationClaims.Select(o => o.OperationClaim.Name).ToList()))
            .ForMember(x => x.Screens,
                opt => opt.MapFrom(c => c.UserScreens.Select(o => o.Screen.Id).ToList()));

        CreateMap<User, UserListModel>();
        // Paged users map to EnumerableModel, and AutoMapper converts their items with the User to
        // UserListModel map above.
        CreateMap<IPaginate<User>, EnumerableModel<UserListModel>>();
        CreateMap<OperationClaim, OperationClaimListModel>();
        CreateMap<Screen, ScreenListModel>();
        CreateMap<AccessToken, AccessTokenModel>();
        CreateMap<RefreshToken, RefreshTokenModel>();
    }
}
