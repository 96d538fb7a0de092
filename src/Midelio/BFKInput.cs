/*
 * InputInterface is a marker that all the others extend, and the narrower contracts cover shield,
 * movement, gun, game flow, heal and jump actions, so a class implements only the sets it handles.
 * MovementInputInterface and JumpInputInterface both declare ExecuteJump, so one public method
 * satisfies both.
 */
using UnityEngine;

namespace Midelio
{
    public interface InputInterface
    {
    }

    public interface ShieldInputInterface : InputInterface
    {
        void ExecuteShield();
    }

    public interface MovementInputInterface : InputInterface
    {
        void ExecuteMoveLeft();

        void ExecuteMoveRight();

        void ExecuteJump();
    }

    public interface GunInputInterface : InputInterface
    {
        void ExecuteShootGun();
    }

    public interface GameInputInterface : InputInterface
    {
        void ExecutePause();

        void ExecuteGameOver();

        void ExecuteRestart();
    }

    public interface HealInputInterface : InputInterface
    {
        void ExecuteHeal();
    }

    public interface JumpInputInterface : InputInterface
    {
        void ExecuteJump();
    }
}
