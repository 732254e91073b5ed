; PETSCIIDisplay.prg shows one 40x25 character screen on a C64.
; Rebuild with xa65, xa -o PETSCIIDisplay.prg PETSCIIDisplay.s
; createPRG (src/Form1.PaletteAndExport.cs) patches the file, the operand at file offset $2C
; (21 upper/graphics set, 23 lower case), 1000 screen codes from offset $68 and 1000 colours
; from offset $450.
; File offset o lies at address $07FF + o.

        * = $07ff
        .word $0801             ; load address

        ; BASIC line 10 SYS2061
        .word basicEnd, 10
        .byt $9e, "2061", 0
basicEnd
        .word 0

start   lda #0                  ; black border and background, the editor's default
        sta $d020
        sta $d021
        ldx #250
        .dsb $082a-*, $ea       ; NOP padding, so the case operand lands at file offset $2C
        lda #$15                ; $d018 value, patched by createPRG
        sta $d018
copy    lda screen-1,x          ; four blocks of 250 bytes each, x runs 250..1
        sta $0400-1,x
        lda screen+249,x
        sta $0400+249,x
        lda screen+499,x
        sta $0400+499,x
        lda screen+749,x
        sta $0400+749,x
        lda colours-1,x
        sta $d800-1,x
        lda colours+249,x
        sta $d800+249,x
        lda colours+499,x
        sta $d800+499,x
        lda colours+749,x
        sta $d800+749,x
        dex
        bne copy
done    jmp done                ; the picture stays on screen

        .dsb $0867-*, 0
screen  .dsb 1000, 32           ; file offset $68
colours .dsb 1000, 14           ; file offset $450
